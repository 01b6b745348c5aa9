// The host: Unity's part for the game's scripts, on the engine stand-in in stubs/. It builds scene 0
// (the menu), runs 30 frames a second and reads the player's commands from standard input:
//   wait S      run S seconds of frames
//   click X Y   the mouse pressed at screen pixel X,Y (origin bottom left) for one frame
//   key NAME    a key pressed for one frame (Escape is Android's back key)
//   look        what the screen shows
using UnityEngine;

public static class Program
{
    const float FRAME = 1 / 30f;

    public static void Main()
    {
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        Engine.buildScene = Scenes.Build;
        Engine.LoadLevel(GameManager.LOAD_MENU);
        string line;
        while (!Engine.quit && (line = System.Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            System.Console.WriteLine("> " + line);
            if (words[0] == "wait") Wait(float.Parse(words[1]));
            else if (words[0] == "click") Click(float.Parse(words[1]), float.Parse(words[2]));
            else if (words[0] == "key") Key((KeyCode)System.Enum.Parse(typeof(KeyCode), words[1]));
            else if (words[0] == "look") Look();
            else System.Console.WriteLine("commands: wait S, click X Y, key NAME, look");
        }
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds / FRAME) && !Engine.quit; i++) Engine.Frame(FRAME);
    }

    // The scene's press handlers see it too: the menu's full-screen event trigger and the help's
    // close button.
    public static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseButtonDown = true;
        foreach (Object menu in Object.FindSceneObjectsOfType(typeof(MainMenu))) ((MainMenu)menu).ButtonDown();
        foreach (Object help in Object.FindSceneObjectsOfType(typeof(HelpManager)))
            if (Scenes.helpClose.HitTest(Input.mousePosition)) ((HelpManager)help).ClickOnClose();
        Engine.Frame(FRAME);
    }

    public static void Key(KeyCode key)
    {
        Input.keyDown = key;
        Engine.Frame(FRAME);
    }

    static void Look()
    {
        foreach (GameObject go in Engine.objects)
        {
            if (!go.activeInHierarchy) continue;
            GUIText text = (GUIText)go.GetComponent(typeof(GUIText));
            if (text == null) System.Console.WriteLine("  " + go.name + " [" + go.tag + "] at " + go.transform.position);
            else if (text.enabled) System.Console.WriteLine("  text \"" + text.text + "\" at " + text.GetScreenRect());
        }
        foreach (string drawn in GUI.drawn) System.Console.WriteLine("  gui " + drawn);
    }
}
