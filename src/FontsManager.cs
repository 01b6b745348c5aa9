using UnityEngine;

/// <summary>
/// Static facade over the fonts set in the scene, in MusicManager's way.
/// </summary>
[System.Serializable]
public class FontsManager : MonoBehaviour
{
   public static int FONT_SMALL = 0;
   public static int FONT_MED   = 1;
   public static Font[] fonts;
   public Font[] auxFonts;

   public void Awake()
   {
      fonts = auxFonts;
      auxFonts = null;
   }
}
