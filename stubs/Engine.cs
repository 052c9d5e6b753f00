// Stand-in for the Unity engine: the engine's own side, not a Unity API. The host registers the
// scenes and drives the frames; this calls the scripts' Awake, OnEnable, Start, FixedUpdate, Update,
// coroutines, OnGUI and OnDisable in Unity's order, and loads a requested scene at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const double frameTime = 0.02;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Action> later = new List<Action>();
        static string nextScene;
        static double now, fixedTime;
        static int frame;
        // while above 0, objects are being made (a scene, a clone) and no script is called yet
        internal static int building;

        public static string scene { get; private set; }
        public static bool quit;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static string guiPress;
        public static readonly List<string> guiLabels = new List<string>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
            public int frame;
            public bool dead;
        }

        public static void Register(string name, Action build) => scenes[name] = build;

        // the objects of the scene, inactive ones too
        public static IEnumerable<GameObject> All() => roots.ToArray().SelectMany(g => g.Tree());
        public static IReadOnlyList<GameObject> Roots => roots;

        internal static void Request(string name)
        {
            if (scenes.ContainsKey(name)) nextScene = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        // replaces the scene at once; SceneManager's loads wait for the end of the frame
        public static void Load(string name)
        {
            Unload();
            building++;
            scenes[name]();
            building--;
            scene = name;
            foreach (var g in roots.ToArray()) Refresh(g);
            Debug.Log("scene " + name + " loaded");
        }

        static void Unload()
        {
            foreach (var g in roots.ToArray()) g.SetActive(false);
            roots.Clear();
            routines.Clear();
        }

        // a fresh start of the program, for the tests: no scene, time from zero, PlayerPrefs read anew
        public static void Reset()
        {
            Unload();
            scene = nextScene = guiPress = null;
            later.Clear();
            keys.Clear();
            now = fixedTime = 0;
            Time.timeScale = 1;
            quit = false;
            PlayerPrefs.Reload();
            MoPubManager.Reset();
            Debug.Flush();
        }

        public static void FlushLog() => Debug.Flush();

        // runs at the start of the next frame (the answers of the stand-in services)
        internal static void Later(Action action) => later.Add(action);

        // Awake and OnEnable for what has become active, OnDisable for what has not
        internal static void Refresh(GameObject root)
        {
            if (building > 0) return;
            foreach (var g in root.Tree().ToArray())
            {
                foreach (var b in g.GetComponents<MonoBehaviour>())
                {
                    bool on = g.activeInHierarchy;
                    if (on && !b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                    if (on && b.enabled && !b.live)
                    {
                        b.live = true;
                        Call(b, "OnEnable");
                    }
                    else if (!on && b.live)
                    {
                        b.live = false;
                        foreach (var r in routines) if (r.owner == b) r.dead = true;
                        routines.RemoveAll(r => r.dead);
                        Call(b, "OnDisable");
                    }
                }
            }
        }

        // calls a script's method by name, public or not; an exception is logged, as Unity does
        public static object Call(object target, string method, object arg = null)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : Invoke(m, target, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        public static object Invoke(MethodInfo method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return;
            }
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        // one step of a coroutine; one whose object went inactive meanwhile ends after it
        static void Advance(Routine r)
        {
            bool more = false;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (!more || r.dead)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.wake = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        static MonoBehaviour[] Scripts() => All().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

        static void Each(string method)
        {
            foreach (var b in Scripts()) if (b.live && b.enabled && b.started) Call(b, method);
        }

        // one frame of 0.02 s, scaled by Time.timeScale
        public static void Step()
        {
            frame++;
            double scaled = frameTime * Time.timeScale;
            Time.deltaTime = (float)scaled;
            now += scaled;
            var due = later;
            later = new List<Action>();
            foreach (var a in due) a();
            foreach (var b in Scripts())
            {
                if (!b.live || !b.enabled || b.started) continue;
                b.started = true;
                if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
            }
            for (fixedTime += scaled; fixedTime > frameTime - 1e-6; fixedTime -= frameTime) Each("FixedUpdate");
            Each("Update");
            foreach (var r in routines.ToArray())
                if (!r.dead && r.frame < frame && now + 1e-6 >= r.wake) Advance(r);
            guiLabels.Clear();
            Each("OnGUI");
            keys.Clear();
            guiPress = null;
            if (nextScene == null) return;
            var name = nextScene;
            nextScene = null;
            Load(name);
        }
    }
}
