// Stand-in for the Unity 4 engine (UnityEngine): GUIText, GUITexture and the immediate GUI. Nothing
// is drawn; GUI.drawn lists what the last frame's OnGUI drew, for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;

        // Its rectangle in screen pixels (origin bottom left), centred on its viewport position.
        public Rect GetScreenRect()
        {
            float width = text.Length * fontSize * 0.5f;
            return new Rect(transform.position.x * Screen.width - width / 2, transform.position.y * Screen.height - fontSize / 2f, width, fontSize);
        }

        public bool HitTest(Vector3 screenPosition)
        {
            return GetScreenRect().Contains(screenPosition);
        }
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;

        public float CalcHeight(GUIContent content, float width)
        {
            return content.text.Split('\n').Length * (fontSize > 0 ? fontSize : 16);
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle(), window = new GUIStyle(), button = new GUIStyle();
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text) { this.text = text; }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin = new GUISkin();
        public static bool changed;
        public static List<string> drawn = new List<string>();

        public static void Label(Rect position, string text)
        {
            drawn.Add("label " + position + " " + text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add("texture " + position + " " + image.name);
        }

        // True when this frame's click falls in it (GUI coordinates: y from the top).
        public static bool Button(Rect position, Texture image)
        {
            drawn.Add("button " + position + " " + image.name);
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            drawn.Add("window " + clientRect + " " + text);
            func(id);
            return clientRect;
        }

        public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue)
        {
            drawn.Add("scrollbar " + position);
            return value;
        }
    }
}
