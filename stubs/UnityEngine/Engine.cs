// Stand-in for the Unity player loop: the host-facing class that builds scenes, runs frames on simulated time, and runs the scripts' callbacks and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Simulates the player loop for the host. Build and LoadPending create scene objects and run
    /// Awake and OnEnable. Each Frame advances Time.time by one fixed Step and then runs Start,
    /// Update, queued Later actions, due coroutines and Invoke calls, OnGUI, end-of-frame
    /// coroutines, queued destroys and a pending scene load, in that order. Message methods are
    /// found by name through reflection and cached per type and name.
    /// </summary>
    public static class Engine
    {
        /// <summary>Where log lines and everything a person would notice go.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Real time slept per frame: a frame's length for a person, near zero for tests.</summary>
        public static int FrameDelayMs;
        public const float Step = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Action> later = new List<Action>();
        static string pendingScene;

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public float until;
            public bool endOfFrame;
        }

        public static void Print(string line) { Output(line); }

        /// <summary>Every object of the scene, inactive ones too (what an editor's hierarchy shows).</summary>
        public static List<GameObject> All() { return objects.Where(g => !g.destroyed).ToList(); }

        /// <summary>An asset such as a prefab: it is not part of the scene, and Instantiate makes scene objects of it.</summary>
        public static GameObject Asset(string name)
        {
            return new GameObject(name) { isAsset = true };
        }

        public static void Register(string scene, Action builder) { builders[scene] = builder; }

        /// <summary>Destroys everything, forgets scenes and time: a new process for the next test.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) { g.keep = false; QueueDestroy(g); }
            ProcessDestroys();
            objects.Clear(); routines.Clear(); invokes.Clear(); later.Clear(); builders.Clear(); destroyQueue.Clear();
            pendingScene = null;
            Time.time = 0;
            Application.loadedLevelName = string.Empty;
        }

        /// <summary>Loads a scene now (the first scene of the app).</summary>
        public static void Start(string scene) { pendingScene = scene; LoadPending(); }

        /// <summary>Builds objects as a scene file would: every field is set before any Awake runs.</summary>
        public static void Build(Action builder)
        {
            int first = objects.Count;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (var g in objects.Skip(first).ToList())
                if (g.activeInHierarchy) foreach (var c in g.components.ToList()) Activate(c);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Step);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            if (FrameDelayMs > 0) Thread.Sleep(FrameDelayMs);
            // Time moves by a fixed 1/30 s per frame, however long the frame really took, unlike
            // Unity, where it follows real frame durations.
            Time.time += Step;
            foreach (var b in Behaviours()) if (!b.started && b.awoken) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours()) if (b.started) Call(b, "Update");
            foreach (var a in later.ToList()) { later.Remove(a); Guard(a); }
            foreach (var r in routines.ToList()) if (!r.endOfFrame && Time.time >= r.until - 1e-4f) Resume(r);
            foreach (var inv in invokes.ToList().Where(i => Time.time >= i.at - 1e-4f))
            {
                invokes.Remove(inv);
                if (inv.owner != null) Call(inv.owner, inv.method);
            }
            foreach (var b in Behaviours()) if (b.started) Call(b, "OnGUI");
            foreach (var r in routines.ToList()) if (r.endOfFrame) Resume(r);
            ProcessDestroys();
            LoadPending();
        }

        /// <summary>Runs an action on the next frame (for stand-ins whose answers come later).</summary>
        public static void Later(Action a) { later.Add(a); }

        /// <summary>A mouse click on an object: its Button's onClick and its scripts' OnMouseDown (not while its GUITexture is disabled).</summary>
        public static void Click(GameObject go)
        {
            go.GetComponent<UI.Button>()?.onClick.Invoke();
            if (go.GetComponent<GUITexture>()?.enabled == false) { Print(go.name + " is disabled: the click does not reach it"); return; }
            foreach (var c in go.components.OfType<MonoBehaviour>().ToList()) Call(c, "OnMouseDown");
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList();
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { LogException(e); }
        }

        public static void LogException(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            // Only the exception's type, message and the method it was thrown in are printed,
            // where Unity's console also shows the full stack trace.
            var frame = new System.Diagnostics.StackTrace(e, false).GetFrames()?.FirstOrDefault()?.GetMethod();
            Output(e.GetType().Name + ": " + e.Message + (frame != null ? " (at " + frame.DeclaringType?.Name + "." + frame.Name + ")" : ""));
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            // Only methods without parameters are found, so a message method that takes an
            // argument is never called, unlike Unity.
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message method by name as Unity does; an exception is logged and the loop goes on.</summary>
        internal static void Call(Component c, string name)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(c, null);
                if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (Exception e) { LogException(e); }
        }

        internal static void Activate(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
        }

        /// <summary>Runs OnEnable (and a first Awake) or OnDisable for a hierarchy whose active state changed.</summary>
        internal static void Changed(GameObject go, bool nowActive)
        {
            var all = new List<GameObject>();
            void Walk(GameObject g) { all.Add(g); foreach (Transform t in g.transform) if (t.gameObject.activeSelf) Walk(t.gameObject); }
            Walk(go);
            foreach (var g in all)
                foreach (var c in g.components.ToList())
                {
                    if (nowActive) Activate(c);
                    else if (c.awoken && (!(c is Behaviour b) || b.enabled))
                    {
                        routines.RemoveAll(r => r.owner == c);
                        Call(c, "OnDisable");
                    }
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(e);
            routines.Add(r);
            Resume(r);
            return new Coroutine();
        }

        static void Resume(Routine r)
        {
            if (r.owner == null || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); return; }
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e) { LogException(e); routines.Remove(r); return; }
                if (!more) { r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
                else r.until = Time.time + Step / 2;
                r.endOfFrame = y is WaitForEndOfFrame;
                return;
            }
            routines.Remove(r);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) { invokes.Add((owner, method, Time.time + delay)); }

        internal static void QueueDestroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed || obj.destroyQueued) return;
            obj.destroyQueued = true;
            destroyQueue.Add(obj);
        }

        static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                var obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject g) DestroyNow(g);
                else if (obj is Component c && !c.destroyed) DestroyComponent(c, c.gameObject.activeInHierarchy);
            }
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (active && c.awoken) Call(c, "OnDisable");
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
            routines.RemoveAll(r => r.owner == c);
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform t in g.transform) DestroyNow(t.gameObject);
            bool active = g.activeInHierarchy;
            foreach (var c in g.components.ToList()) DestroyComponent(c, active);
            g.transform.parent?.children.Remove(g.transform);
            g.destroyed = true;
            objects.Remove(g);
        }

        internal static void LoadScene(string name) { pendingScene = name; }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            if (!builders.TryGetValue(name, out var builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var g in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) QueueDestroy(g);
            ProcessDestroys();
            Application.loadedLevelName = name;
            Output("Scene loaded: " + name);
            Build(builder);
        }

        /// <summary>Instantiate: the whole hierarchy, each clone with its own components; references inside it point at the clone.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            if (root.activeInHierarchy) Changed(root, true);
            return root;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            bool wasBuilding = building;
            building = true;
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfField = src.activeSelfField };
            map[src] = g;
            var t = g.transform;
            var st = (RectTransform)src.transform;
            ((RectTransform)t).sizeDelta = st.sizeDelta;
            ((RectTransform)t).offsetMin = st.offsetMin;
            t.localPosition = st.localPosition;
            t.localScale = st.localScale;
            if (parent != null) t.SetParent(parent, false);
            map[st] = t;
            foreach (var c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                // Every field, private ones included, is copied shallowly, and reference fields
                // that Remap does not replace, such as lists, stay shared with the original.
                // Unity's Instantiate copies only serialized fields.
                var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                copy.gameObjectField = g;
                copy.awoken = copy.started = false;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform) CopyTree(child.gameObject, t, map);
            building = wasBuilding;
            return g;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                    else if (v is Events.UnityEvent ev) f.SetValue(c, ev.Copy(map));
                    else if (v is Material m) f.SetValue(c, new Material { color = m.color });
                }
        }
    }
}
