// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, doing their
// part for real on simulated time. The player loop that drives them is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object Instantiate(Object original)
        {
            // A shallow copy of this one object's fields, keeping the same name and not added to
            // the scene's object list. Unity instead clones the whole object with its components
            // and children and appends (Clone) to the name.
            return (Object)original.MemberwiseClone();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awake, started, destroyed;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: switching it calls no OnEnable or OnDisable, as Unity's
        /// Behaviour.enabled does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the named coroutine of this script to its first yield at once.</summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var method = Player.FindMethod(this, methodName);
            var routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            Player.Run(new Coroutine { owner = this, routine = routine });
            // Returns null in this stub, where Unity returns a Coroutine handle that StopCoroutine
            // can take.
            return null;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool activeSelf = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = new Transform { gameObject = this, parent = parent };
            components.Add(transform);
            if (parent != null) parent.children.Add(transform);
            Player.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IEnumerable<Component> Components { get { return components; } }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) Player.Enable(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>OnEnable/OnDisable reach every script below this object whose state changes.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Notify(activeInHierarchy);
        }

        void Notify(bool active)
        {
            foreach (var c in components.ToList())
            {
                if (active) Player.Enable(c); else Player.Send(c, "OnDisable", null);
            }
            foreach (var child in transform.children.Where(t => t.gameObject.activeSelf).ToList()) child.gameObject.Notify(active);
        }

        /// <summary>Calls the method on every script of this object that has it, private or public.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList()) Player.Send(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 euler;
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; internal set; }

        /// <summary>Unity's Euler angles: rotated about Z, then X, then Y; kept within 0..360.</summary>
        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }

        Vector3 Rotated(Vector3 v)
        {
            double x = euler.x * Math.PI / 180, y = euler.y * Math.PI / 180, z = euler.z * Math.PI / 180;
            double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z), z1 = v.z;
            double y2 = y1 * Math.Cos(x) - z1 * Math.Sin(x), z2 = y1 * Math.Sin(x) + z1 * Math.Cos(x);
            return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(-x1 * Math.Sin(y) + z2 * Math.Cos(y)));
        }

        public Vector3 up { get { return Rotated(Vector3.up); } }
        public Vector3 right { get { return Rotated(new Vector3(1, 0, 0)); } }
        public Vector3 forward { get { return Rotated(new Vector3(0, 0, 1)); } }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            // The angles are simply added here and relativeTo is ignored. Unity turns about the
            // local axes for Space.Self and about the world axes for Space.World.
            eulerAngles = new Vector3(euler.x + xAngle, euler.y + yAngle, euler.z + zAngle);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>Unity's equality: the vectors are within about 1e-5 of each other.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) { var d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        /// <summary>
        /// Every vector hashes to 0 in this stub, where Unity builds the hash from the components;
        /// hashed collections still work but put every key in one bucket.
        /// </summary>
        public override int GetHashCode() { return 0; }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }

        public static float Angle(Vector3 from, Vector3 to)
        {
            double d = (from.x * to.x + from.y * to.y + from.z * to.z) / (from.magnitude * to.magnitude);
            return (float)(Math.Acos(Math.Max(-1, Math.Min(1, d))) * 180 / Math.PI);
        }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Max(0, Math.Min(1, t));
            return a + (b - a) * t;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float width, height;
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
        public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    /// <summary>A blank placeholder material; its tint comes from its asset path, so that two can be told apart.</summary>
    public class Material : Object
    {
        public Color color;
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class AudioSource : Component
    {
        public int plays;
        /// <summary>
        /// Only counts calls in plays and makes no sound, where Unity plays the source's clip.
        /// </summary>
        public void Play() { plays++; }
    }

    /// <summary>
    /// Stands in for the physics of a throw: the body comes to rest at once lying on one of its six
    /// faces, which follows from the force and the rotation it had before, so two devices given the
    /// same force read the same number.
    /// </summary>
    public class Rigidbody : Component
    {
        static readonly Vector3[] faces = { new Vector3(0, 0, 0), new Vector3(180, 0, 0), new Vector3(0, 0, 90),
            new Vector3(0, 0, 270), new Vector3(270, 0, 0), new Vector3(90, 0, 0) };

        public void AddForce(float x, float y, float z)
        {
            int before = Math.Max(0, Array.FindIndex(faces, f => f == transform.eulerAngles));
            ulong h = 14695981039346656037;
            foreach (float v in new[] { x, y, z }) h = (h ^ (ulong)(long)Math.Round(v)) * 1099511628211;
            transform.eulerAngles = faces[(before + (int)((h >> 29) % 6)) % 6];
        }
    }

    public enum KeyCode { None, Escape, Return, Space }

    public enum SystemLanguage { Afrikaans, Arabic, Chinese, Czech, Danish, Dutch, English, Finnish, French, German, Greek, Hungarian, Italian, Japanese, Korean, Norwegian, Polish, Portuguese, Russian, Slovak, Spanish, Swedish, Turkish, Ukrainian, Unknown }

    public static class Application
    {
        /// <summary>The device's language: a setting of the host, English unless it says otherwise.</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        public static void LoadLevel(string name) { Player.pendingScene = name; }
        public static void Quit() { Player.quit = true; Console.WriteLine("application quits"); }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// Fixed at 1280 in this stub, where Unity reports the real screen height in pixels.
        /// </summary>
        public static int height = 1280;
    }

    public static class Time
    {
        public const float frame = 1f / 30;
        public static float time, deltaTime, unscaledDeltaTime, timeScale = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static int seed { set { generator = new System.Random(value); } }
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// Values live only in memory for the life of the process, where Unity stores them on the
        /// device. A missing key gives an empty string, as in Unity.
        /// </summary>
        public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : string.Empty; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            // Any path succeeds here and gives a new asset named after the path, where Unity
            // returns null when no asset is found.
            var asset = new T { name = path };
            var m = asset as Material;
            if (m != null)
            {
                int h = path.Aggregate(7, (s, ch) => s * 31 + ch) & 0xFFFFFF;
                m.color = new Color((h >> 16) / 255f, ((h >> 8) & 255) / 255f, (h & 255) / 255f);
            }
            return asset;
        }

        public static Object Load(string path) { return Load<Material>(path); }
    }

    public static class Social
    {
        public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            progress[achievementID] = value;
            Console.WriteLine("achievement progress " + achievementID + " " + value);
            callback(true);
        }
    }

    public enum TouchScreenKeyboardType { Default }

    public class TouchScreenKeyboard
    {
        /// <summary>The keyboard on screen, whose text the host types.</summary>
        public static TouchScreenKeyboard current;
        public string text;
        public bool active = true;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            // Only the initial text is used and every option is ignored, where Unity opens the
            // device keyboard with those options.
            return current = new TouchScreenKeyboard { text = text };
        }
    }
}
