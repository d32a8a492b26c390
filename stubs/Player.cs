// Stand-in for the Unity player: scenes registered by name, the frame loop on simulated time, script
// messages, coroutines and the queue of messages from the Java side. The host drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> queued = new List<Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;
        public static string scene;
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>Registers the builder that makes the named scene's objects.</summary>
        public static void Register(string name, Action build) { scenes[name] = build; }

        /// <summary>Destroys the scene's objects, which stops their coroutines, and builds the named one.</summary>
        public static void Load(string name)
        {
            foreach (var c in objects.SelectMany(o => o.Components)) c.destroyed = true;
            objects = new List<GameObject>();
            coroutines.Clear();
            scene = name;
            scenes[name]();
        }

        /// <summary>As UnitySendMessage on a device: delivered at the start of the next frame.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            queued.Add(() => { var o = GameObject.Find(objectName); if (o != null) o.SendMessage(methodName, message); });
        }

        /// <summary>
        /// One frame: Start of new scripts, the queued messages, the input, Update, then coroutines
        /// whose wait is over; a level loaded during the frame replaces the scene at its end.
        /// </summary>
        public static void Frame(Action input = null)
        {
            Time.unscaledDeltaTime = Time.frame;
            Time.deltaTime = Time.frame * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var c in Live()) if (!c.started && c.gameObject.activeInHierarchy) { c.started = true; Send(c, "Start", null); }
            var messages = queued.ToList();
            queued.Clear();
            foreach (var m in messages) m();
            if (input != null) input();
            foreach (var c in Live()) if (c.started && c.gameObject.activeInHierarchy) Send(c, "Update", null);
            foreach (var co in coroutines.ToList()) if (!co.owner.destroyed && Time.time >= co.resumeAt) Step(co);
            Input.down.Clear();
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; Load(s); }
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components).OfType<MonoBehaviour>().Where(c => c.enabled && !c.destroyed).ToList();
        }

        public static void PressKey(KeyCode key) { Input.down.Add(key); Frame(); }

        /// <summary>A touch on the object, moved by dx,dy pixels before it is lifted.</summary>
        public static void Tap(GameObject target, float dx, float dy)
        {
            Frame(() =>
            {
                Input.mousePosition = new Vector3(360, 640, 0);
                target.SendMessage("OnMouseDown");
                Input.mousePosition = new Vector3(360 + dx, 640 + dy, 0);
                target.SendMessage("OnMouseUp");
            });
        }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void Pause(bool paused)
        {
            foreach (var c in Live()) Send(c, "OnApplicationPause", paused);
            Frame();
        }

        internal static void Enable(Component c)
        {
            if (!c.awake) { c.awake = true; Send(c, "Awake", null); }
            Send(c, "OnEnable", null);
        }

        internal static MethodInfo FindMethod(object target, string name)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls a script's message method if it has one; an exception is logged, as the engine does.</summary>
        internal static void Send(Component c, string name, object value)
        {
            var m = FindMethod(c, name);
            if (m == null || c.destroyed) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.WriteLine("error: " + e.InnerException.GetType().Name + " in " + c.GetType().Name + "." + name + ": " + e.InnerException.Message); }
        }

        internal static void Run(Coroutine co)
        {
            if (co.owner.destroyed) return;
            coroutines.Add(co);
            Step(co);
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Console.WriteLine("error: " + e.GetType().Name + " in coroutine: " + e.Message); more = false; }
            if (!more) { coroutines.Remove(co); return; }
            var wait = co.routine.Current as WaitForSeconds;
            co.resumeAt = Time.time + (wait != null ? wait.seconds : 0.0001f);
        }
    }
}
