using UnityEngine;

/// <summary>
/// Screen units, in hundredths of the screen, to positions in pixels.
/// </summary>
[System.Serializable]
public class CustomTools
{
    public static float GetScreenWidthPos(float units)
    {
        return units * Screen.width / 100;
    }

    public static float GetScreenHeightPos(float units)
    {
        return units * Screen.height / 100;
    }
}
