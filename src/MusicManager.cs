/*
 * Keeps one looping AudioSource and a list of clips in static fields, so any code can call Play,
 * PlayOnce, Stop or Volume. Awake must run first, because it adds the AudioSource and copies the
 * inspector clips into the static array.
 */
using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour
{
   public static AudioClip[] audioClips;
   public static AudioSource audioSource;
   public AudioClip[] auxAudioClips;

   public MusicManager()
   {

   }

   public void Awake()
   {
      gameObject.AddComponent(typeof(AudioSource));
      audioSource = (AudioSource)GetComponent(typeof(AudioSource));

      // The clips move into the static array, and the inspector array and its entries are cleared.
      audioClips = new AudioClip[auxAudioClips.Length];
      for (int i=0;i<auxAudioClips.Length;i++)
      {
            audioClips[i] = auxAudioClips[i];
            // soltar referencia a audioclip del editor
            auxAudioClips[i] = null;
      }
      auxAudioClips = null;

      audioSource.loop = true;
      Volume(1);
   }

   /// <summary>
   /// soundId indexes audioClips directly, so a value outside the array throws an
   /// IndexOutOfRangeException.
   /// </summary>
   public static void Play(int soundId)
   {
        audioSource.loop = true;
        audioSource.clip = audioClips[soundId];
        audioSource.Play();
   }

   /// <summary>
   /// Turning looping off before Play makes the clip end on its own.
   /// </summary>
   public static void PlayOnce(int soundId)
   {
        audioSource.loop = false;
        audioSource.clip = audioClips[soundId];
        audioSource.Play();
   }

   public static void Stop()
   {
      audioSource.Stop();
   }

   public static void Volume(float vol)
   {
        audioSource.volume = vol;
   }
}
