using UnityEngine;

/// <summary>
/// The rectangles of the menu's windows and banner, from the screen size.
/// </summary>
[System.Serializable]
public class WindowManager
{
    public static Rect rectImageAndTextWindow;
    public static Rect rectButtonClose;
    public static Rect rectFullGameBanner;
    public static Texture2D closeTexture;

    public static void Initialize()
    {
        // A window over the middle 80% of the screen, its close button in its top right corner.
        rectImageAndTextWindow = new Rect(Screen.width/10, Screen.height/10, Screen.width*8/10, Screen.height*8/10);
        rectButtonClose = new Rect(rectImageAndTextWindow.width - Screen.height/10, 0, Screen.height/10, Screen.height/10);
        rectFullGameBanner = new Rect(0, 0, Screen.width*6/10, Screen.height*2/10);

        closeTexture = (Texture2D)Resources.Load("closeTexture", typeof(Texture2D));
    }
}
