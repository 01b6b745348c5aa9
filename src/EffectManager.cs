using UnityEngine;

/// <summary>
/// Static facade over one AudioSource for the sound effects, in MusicManager's way; the clips are
/// given in SoundsLibrary's order.
/// </summary>
[System.Serializable]
public class EffectManager : MonoBehaviour
{
   public static AudioClip[] audioClips;
   public static AudioSource audioSource;
   public AudioClip[] auxAudioClips;

   public void Awake()
   {
      audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
      audioClips = auxAudioClips;
      auxAudioClips = null;
   }

   public static void PlaySound(int soundId)
   {
        audioSource.PlayOneShot(audioClips[soundId]);
   }
}
