// Not Unity's API: the small host-facing part of the engine stand-in. The host registers scenes
// and resources, makes prefabs, sets the next frame's tap and key, runs frames in Unity's order
// and reads what the GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public struct Draw
        {
            public string kind, text, style;
            public Rect rect;
            public float alpha;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public float due;
            public int frame;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> pending = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Routine> coroutines = new List<Routine>(), invokes = new List<Routine>();
        internal static int nextLevel = -1;
        static int frameCount;

        public static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        public static readonly Dictionary<int, System.Action> builders = new Dictionary<int, System.Action>();
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        public static readonly List<Draw> draws = new List<Draw>();
        public static float frameTime = 0.02f;
        public static Vector2? tap;
        public static KeyCode? key;
        public static bool quit;

        internal static IEnumerable<GameObject> Active() { return scene.Where(g => !g.destroyed && g.activeInHierarchy); }

        static List<MonoBehaviour> Behaviours() { return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

        // A fresh engine: no saved values, time at 0.
        public static void Reset()
        {
            PlayerPrefs.values.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            tap = null;
            key = null;
            quit = false;
        }

        // Takes the object and its children out of the scene until it is instantiated.
        public static GameObject Prefab(GameObject g)
        {
            foreach (Transform child in g.transform.children) Prefab(child.gameObject);
            scene.Remove(g);
            return g;
        }

        public static void Load(int index)
        {
            nextLevel = -1;
            foreach (GameObject g in scene) g.destroyed = true;
            scene.Clear();
            pending.Clear();
            coroutines.Clear();
            invokes.Clear();
            Application.loadedLevel = index;
            System.Action build;
            if (builders.TryGetValue(index, out build)) build();
        }

        public static void Frame()
        {
            frameCount++;
            // deltaTime is a fixed frameTime scaled by timeScale, unlike Unity, where it is the
            // measured time of the last frame.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = key;
            key = null;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy)) { b.awoken = true; Send(b, "Awake"); }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && b.enabled && !b.started && b.gameObject.activeInHierarchy)) { b.started = true; Send(b, "Start"); }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                // Physics steps once per frame by the whole deltaTime, and FixedUpdate runs once.
                // Unity runs FixedUpdate at a fixed timestep, zero or more times per frame.
                Physics.Step(Time.deltaTime);
            }
            Each("Update");
            foreach (Routine r in coroutines.ToArray().Where(r => r.frame < frameCount && r.due <= Time.time)) { coroutines.Remove(r); Resume(r); }
            foreach (Routine r in invokes.ToArray().Where(r => r.due <= Time.time)) { invokes.Remove(r); if (r.owner) Send(r.owner, r.method); }
            Each("LateUpdate");
            draws.Clear();
            // A layout and a repaint event; only the repaint is recorded.
            for (int pass = 0; pass < 2; pass++)
            {
                GUI.repaint = pass == 1;
                Each("OnGUI");
            }
            tap = null;
            foreach (var p in pending.ToArray().Where(p => p.Value <= Time.time)) { pending.Remove(p); Remove(p.Key); }
            if (nextLevel >= 0) Load(nextLevel);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    GUI.Reset();
                    Send(b, message);
                }
        }

        static void Remove(Object o)
        {
            GameObject g = o as GameObject;
            if (o.destroyed) return;
            if (ReferenceEquals(g, null))
            {
                o.destroyed = true;
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
            g.destroyed = true;
            scene.Remove(g);
        }

        internal static void Resume(Routine r)
        {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) return;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.due = wait == null ? 0 : Time.time + wait.seconds;
            r.frame = frameCount;
            coroutines.Add(r);
        }

        internal static void Send(GameObject g, string message, object value)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, value);
        }

        // Message methods are found by name, public or not; an error is printed, as Unity logs it.
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m == null) continue;
                try
                {
                    m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine(e.InnerException);
                }
                return;
            }
        }
    }
}
