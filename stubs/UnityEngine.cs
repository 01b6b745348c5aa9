// Stand-in for the Unity 4 engine (UnityEngine), which is not on these machines: the scene's
// objects and components that the scripts call, and the engine's own part (Engine: the frame loop
// and scene loading) that the host drives. Written from the scripts' calls, not Unity's code.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies a GameObject with its components and their public fields; references to the
        // original or its components point at the copy, and each renderer gets its own material.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and its child objects are not; Unity copies
            // any Object, a GameObject with its children, and runs Awake on the copy before
            // returning, while here Awake waits for the next frame.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            Dictionary<object, object> map = new Dictionary<object, object> { { source, copy } };
            foreach (Component c in source.components)
                map[c] = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
            foreach (Component c in source.components)
            {
                foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (field.IsNotSerialized) continue;
                    object value = field.GetValue(c);
                    if (value is Material) value = ((Material)value).Copy();
                    else if (value != null && map.ContainsKey(value)) value = map[value];
                    field.SetValue(map[c], value);
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be given here; Unity also destroys a single component or an
            // asset.
            Engine.destroyed.Add((GameObject)obj);
        }

        public static Object[] FindSceneObjectsOfType(System.Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public Component AddComponent(System.Type type)
        {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(System.Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type);
        }
    }

    public class Component : Object
    {
        [System.NonSerialized]
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
        public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
        public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
        public string tag { get { return gameObject.tag; } }

        public Component GetComponent(System.Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A world position kept apart from the parent's, so children do not follow a moved parent
        /// here as they do in Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public void Rotate(Vector3 eulerAngles)
        {
            rotation.eulerAngles = rotation.eulerAngles + eulerAngles;
        }

        // The object's box: its position plus and minus half its scale.
        internal Bounds Box()
        {
            Vector3 half = localScale * 0.5f;
            return new Bounds { min = position - half, max = position + half };
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        /// <summary>
        /// Unity takes a renderer's bounds from its mesh; here every one is the unit box scaled by
        /// localScale.
        /// </summary>
        public Bounds bounds { get { return transform.Box(); } }
    }

    public class Collider : Component
    {
        public Bounds bounds { get { return transform.Box(); } }
    }

    public class Collision
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Timer> timers = new List<Timer>();

        internal class Timer
        {
            public string method;
            public float due, rate;
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            timers.Add(new Timer { method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    // The engine's own part, driven by the host: scene loading and the frame loop.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static System.Action<int> buildScene;
        public static bool quit;
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static int levelToLoad = -1;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void LoadLevel(int level)
        {
            objects.Clear();
            touching.Clear();
            levelToLoad = -1;
            Debug.Log("scene " + level + " loaded");
            buildScene(level);
        }

        // One frame: Awake and Start of new behaviours, trigger enters, Update, Invoke timers,
        // OnGUI, then the destroys and a level load; the frame's input is cleared at its end.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.enabled) { b.started = true; Send(b, "Start"); }
            Triggers();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled) Send(b, "Update");
            foreach (MonoBehaviour b in Behaviours())
            {
                foreach (MonoBehaviour.Timer t in b.timers.ToArray())
                {
                    if (t.due > Time.time || destroyed.Contains(b.gameObject)) continue;
                    if (t.rate > 0) t.due += t.rate; else b.timers.Remove(t);
                    Send(b, t.method);
                }
            }
            GUI.drawn.Clear();
            // OnGUI runs once a frame here; Unity calls it for each GUI event, often several times
            // a frame.
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled) Send(b, "OnGUI");
            foreach (GameObject gone in destroyed)
                objects.RemoveAll(go => go == gone || IsUnder(go.transform, gone));
            destroyed.Clear();
            Input.mouseButtonDown = false;
            Input.keyDown = KeyCode.None;
            if (levelToLoad >= 0) LoadLevel(levelToLoad);
        }

        static bool IsUnder(Transform t, GameObject ancestor)
        {
            return t.parent != null && (t.parent.gameObject == ancestor || IsUnder(t.parent, ancestor));
        }

        // The behaviours of active objects; whether each is enabled is asked as it is called.
        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        // OnTriggerEnter on both objects when two colliders of active objects start to overlap.
        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
            foreach (Object c in Object.FindSceneObjectsOfType(typeof(Collider)))
                if (!destroyed.Contains(((Collider)c).gameObject)) colliders.Add((Collider)c);
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two overlapping colliders fire here; Unity needs a trigger collider and
                    // a rigidbody on one side.
                    if (a.gameObject == b.gameObject || !Overlap(a.bounds, b.bounds)) continue;
                    overlapping.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Trigger(a, b);
                    Trigger(b, a);
                }
            }
            touching = overlapping;
        }

        static void Trigger(Collider self, Collider other)
        {
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour) Send(c, "OnTriggerEnter", other);
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y
                && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }

        static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null) method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
