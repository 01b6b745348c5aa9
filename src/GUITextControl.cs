using UnityEngine;

/// <summary>
/// Shows, hides and sets the GUIText on its object.
/// </summary>
[System.Serializable]
public class GUITextControl : MonoBehaviour
{
    // Font size on a 1024 wide screen; Initialize scales it to the screen as MainMenu does its labels.
    public int fontSize = 40;

    public void Initialize()
    {
        guiText.fontSize = Screen.width * fontSize / 1024;
    }

    public void Visible()
    {
        guiText.enabled = true;
    }

    public void Invisible()
    {
        guiText.enabled = false;
    }

    public void SetText(string text)
    {
        guiText.text = text;
    }
}
