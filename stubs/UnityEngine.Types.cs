// Stand-in for the Unity 4 engine (UnityEngine): its value types, static services (time, input,
// screen, application, player prefs, resources) and assets, as the scripts call them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        /// <summary>
        /// Exact comparison here, where Unity counts vectors within a small tolerance as equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override bool Equals(object other) { return other is Vector2 && this == (Vector2)other; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString() { return string.Format("({0:F0}, {1:F0}, {2:F0}x{3:F0})", x, y, width, height); }
    }

    public struct Bounds
    {
        public Vector3 min, max;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static float Clamp01(float value)
        {
            return System.Math.Clamp(value, 0f, 1f);
        }

        public static float Sin(float f)
        {
            return (float)System.Math.Sin(f);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int seed { set { generator = new System.Random(value); } }

        // The max is left out.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public enum KeyCode { None, Escape }

    // What the host sets for one frame; the engine clears it at the frame's end.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;
        public static KeyCode keyDown;

        /// <summary>
        /// Only button 0 can read as pressed here; Unity reports the other mouse buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1024 by 768 screen here; Unity gives the real display's size.
        /// </summary>
        public static int width = 1024, height = 768, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum SystemLanguage { English, French, German, Spanish, Turkish, Unknown }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        /// <summary>
        /// Taken from the LC_ALL or LANG variable here; Unity asks the operating system.
        /// </summary>
        public static SystemLanguage systemLanguage = Language(System.Environment.GetEnvironmentVariable("LC_ALL") ?? System.Environment.GetEnvironmentVariable("LANG"));

        // The language of a locale name such as es_ES.UTF-8.
        static SystemLanguage Language(string locale)
        {
            switch (locale != null && locale.Length >= 2 ? locale.Substring(0, 2) : "")
            {
                case "en": return SystemLanguage.English;
                case "es": return SystemLanguage.Spanish;
                case "fr": return SystemLanguage.French;
                case "de": return SystemLanguage.German;
                case "tr": return SystemLanguage.Turkish;
                default: return SystemLanguage.Unknown;
            }
        }

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        public static void OpenURL(string url)
        {
            // Only logs here; Unity opens the address in the system's browser.
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.quit = true;
        }
    }

    // Keys kept in a file between runs (PlayerPrefs.txt in the working folder unless set).
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> keys;

        public static string file
        {
            get { return path; }
            set
            {
                path = value;
                keys = new Dictionary<string, string>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                        keys[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
        }

        static PlayerPrefs() { file = "PlayerPrefs.txt"; }

        public static bool HasKey(string key) { return keys.ContainsKey(key); }
        public static int GetInt(string key) { return HasKey(key) ? int.Parse(keys[key]) : 0; }
        public static string GetString(string key) { return HasKey(key) ? keys[key] : ""; }

        public static void SetInt(string key, int value)
        {
            // Each set rewrites the whole file at once here; Unity keeps changes in memory until
            // Save or the application's quit.
            keys[key] = value.ToString();
            File.WriteAllLines(path, keys.Select(k => k.Key + "=" + k.Value));
        }
    }

    // Finds the files under Resources/ beside the program by name, without their extension.
    public static class Resources
    {
        public static Object Load(string path, System.Type type)
        {
            string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0) return null;
            // The asset is an empty instance holding only its name; Unity loads the file's content
            // into it.
            Object asset = (Object)System.Activator.CreateInstance(type);
            asset.name = path;
            return asset;
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class Font : Object { }

    public class Material
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);

        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public AudioClip clip;
        public float volume = 1;

        /// <summary>
        /// These only log; no sound is played.
        /// </summary>
        public void Play() { Debug.Log("audio: play " + clip.name + (loop ? " (loop)" : "")); }
        public void PlayOneShot(AudioClip sound) { Debug.Log("audio: play " + sound.name); }
        public void Stop() { Debug.Log("audio: stop"); }
    }
}
