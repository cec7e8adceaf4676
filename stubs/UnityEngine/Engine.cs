// Plain stand-in of the Unity engine's player loop: object lifecycle (Awake, OnEnable, Start,
// Update, OnDisable, OnDestroy), coroutines, Invoke, frames on simulated time, key input,
// application focus and quit, scene loading and prefab cloning. Not part of Unity's API: the start
// program and the tests drive the game through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Behaviour> pendingStarts = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<string> keepEmpty = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<Type> blankComponents = new HashSet<Type> {
            typeof(UI.Text), typeof(UI.Image), typeof(Animator), typeof(UI.Outline), typeof(UI.Shadow),
            typeof(CanvasRenderer), typeof(CanvasGroup), typeof(AudioSource), typeof(RectTransform) };

        internal static bool loading, inFrame;
        internal static double time;
        internal static int frameCount;
        static string pendingScene;

        /// <summary>The active scene's name.</summary>
        public static string ActiveScene { get; internal set; } = "";
        /// <summary>The folder that PlayerPrefs and saved data live in.</summary>
        public static string DataPath { get; private set; } = DefaultDataPath();
        /// <summary>Where Debug writes the log (standard output unless set).</summary>
        public static TextWriter Log = Console.Out;
        /// <summary>Exceptions thrown by game code during frames, as Unity logs and survives them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        static string DefaultDataPath()
        {
            string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            if (string.IsNullOrEmpty(dir))
                dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "coin-duel");
            return dir;
        }

        /// <summary>Destroys every object, persistent ones included, and starts again at time 0.</summary>
        public static void Reset(string dataPath = null)
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); behaviours.Clear(); pendingStarts.Clear(); coroutines.Clear(); invokes.Clear();
            pendingDestroy.Clear(); keysDown.Clear(); Errors.Clear();
            time = 0; frameCount = 0; pendingScene = null; ActiveScene = ""; QuitRequested = false;
            loading = inFrame = false;
            if (dataPath != null) DataPath = dataPath;
            PlayerPrefs.Reload();
        }

        // ---------- scenes and prefabs ----------

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>An asset that Resources.Load answers for the path.</summary>
        public static void RegisterResource(string path, Object asset) { Resources.registered[path] = asset; }

        /// <summary>A serialized field that the scene loader must leave empty.</summary>
        public static void KeepEmpty(Type type, string field) { keepEmpty.Add(type.Name + "." + field); }

        /// <summary>Builds a prefab: an object tree kept outside the scene, cloned by Instantiate.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            bool was = loading;
            loading = true;
            var go = new GameObject(name);
            build(go);
            go.asset = true;
            roots.Remove(go);
            List<GameObject> tree = Subtree(go.transform).Select(t => t.gameObject).ToList();
            foreach (GameObject g in tree) g.lenient = true;
            Fill(tree);
            loading = was;
            return go;
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
            if (inFrame) pendingScene = name;
            else LoadNow(name);
        }

        static void LoadNow(string name)
        {
            foreach (GameObject go in roots.ToArray())
                if (!go.persistent) DestroyNow(go);
            var before = new HashSet<GameObject>(roots);
            ActiveScene = name;
            List<GameObject> newRoots;
            loading = true;
            try
            {
                scenes[name]();
                newRoots = roots.Where(r => !before.Contains(r)).ToList();
                Fill(newRoots.SelectMany(r => Subtree(r.transform)).Select(t => t.gameObject).ToList());
            }
            finally { loading = false; }
            Debug.Log("[Engine] Scene loaded: " + name);
            foreach (GameObject r in newRoots)
                if (r.activeInHierarchy) Activate(r);
        }

        /// <summary>
        /// Fills the serialized reference fields that a scene leaves empty: a GameObject, Transform or
        /// built-in component gets a blank child named after the field, one of the game's components
        /// the only component of that type among the objects, an asset a blank placeholder, an array stays as
        /// sized (empty when unsized), a string is empty.
        /// </summary>
        static void Fill(List<GameObject> tree)
        {
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                {
                    if (c.GetType().Namespace != null) continue;
                    foreach (FieldInfo f in SerializedFields(c.GetType()))
                    {
                        if (keepEmpty.Contains(f.DeclaringType.Name + "." + f.Name)) continue;
                        object value = f.GetValue(c);
                        if (f.FieldType == typeof(string)) { if (value == null) f.SetValue(c, ""); continue; }
                        if (f.FieldType.IsArray)
                        {
                            Type et = f.FieldType.GetElementType();
                            if (value == null) { f.SetValue(c, Array.CreateInstance(et, 0)); continue; }
                            var arr = (Array)value;
                            for (int i = 0; i < arr.Length; i++)
                                if (arr.GetValue(i) == null || arr.GetValue(i) is Object o && o == null)
                                    arr.SetValue(Blank(et, f.Name + i, c, tree), i);
                            continue;
                        }
                        // Unity leaves an unset object reference in a serialized field null; here
                        // it is replaced by a blank child, the single matching game component or a
                        // placeholder asset, so most missing links set up in a scene give an
                        // object instead of null. Blank still gives null for an abstract type, for
                        // Object itself and for a game component type with no match or several.
                        if (value is Object obj ? obj == null : value == null)
                            f.SetValue(c, Blank(f.FieldType, f.Name, c, tree));
                    }
                }
        }

        static object Blank(Type type, string name, Component owner, List<GameObject> scope)
        {
            if (!typeof(Object).IsAssignableFrom(type)) return null;
            if (typeof(Component).IsAssignableFrom(type) && type.Namespace == null)
            {
                var found = scope.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
                return found.Count == 1 ? found[0] : null;
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var child = new GameObject(name) { lenient = true };
                child.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return child;
                return type.IsAssignableFrom(typeof(RectTransform)) ? child.transform : child.AddComponent(type);
            }
            if (type.IsAbstract || type == typeof(Object)) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Namespace == null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized)
                        yield return f;
        }

        /// <summary>Instantiate: clones an object tree with its components, pointing references inside the tree at the clones.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (src.activeSelf) copy.SetActive(true);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(src.name) { lenient = src.lenient, tag = src.tag };
            copy.SetActive(false);
            map[src] = copy;
            map[src.transform] = copy.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.Attach(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                bool active = child.gameObject.activeSelf;
                cg.transform.SetParent(copy.transform, false);
                if (active) cg.SetActive(true);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || t.Namespace == null && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
        }

        static object MapValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(MapValue(e, map));
                return copy;
            }
            return v;
        }

        // ---------- lifecycle ----------

        internal static IEnumerable<Transform> Subtree(Transform t)
        {
            yield return t;
            foreach (Transform c in t.children.ToArray())
                foreach (Transform d in Subtree(c)) yield return d;
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject r in roots.ToArray())
                foreach (Transform t in Subtree(r.transform))
                    if (!t.destroyed) yield return t.gameObject;
        }

        internal static void Activate(GameObject go)
        {
            foreach (Transform t in Subtree(go.transform).ToList())
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components.ToArray()) Activate(c);
        }

        internal static void Activate(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed || loading || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                behaviours.Add(b);
                Call(b, "Awake");
            }
            if (b.enabled && !b.enabledCalled && b.gameObject.activeInHierarchy)
            {
                b.enabledCalled = true;
                Call(b, "OnEnable");
            }
            if (!b.started && !pendingStarts.Contains(b)) pendingStarts.Add(b);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform t in Subtree(go.transform).ToList())
                foreach (Component c in t.gameObject.components.ToArray())
                {
                    Disable(c as Behaviour);
                    if (c is MonoBehaviour m) m.StopAllCoroutines();
                }
        }

        internal static void Disable(Behaviour b)
        {
            if (b == null || !b.enabledCalled) return;
            b.enabledCalled = false;
            Call(b, "OnDisable");
        }

        /// <summary>
        /// Destroying a Transform here destroys its whole GameObject, whereas Unity refuses to
        /// destroy a Transform component and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in Subtree(go.transform).Reverse().ToList())
                    foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
                foreach (Transform t in Subtree(go.transform).ToList()) t.gameObject.destroyed = true;
                Transform p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b)
            {
                Disable(b);
                if (b is MonoBehaviour m) m.StopAllCoroutines();
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
                invokes.RemoveAll(i => i.target == b);
            }
            c.destroyed = true;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            return m;
        }

        /// <summary>Calls a message method if the behaviour has one; an exception is logged, as Unity does.</summary>
        internal static void Call(Behaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return;
            object r = Invoke(b, m, args.Length > 0 ? args[0] : null);
            if (r is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
        }

        internal static object Invoke(Component target, MethodInfo m, object arg)
        {
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // ---------- coroutines and invokes ----------

        internal sealed class PendingInvoke
        {
            public readonly MonoBehaviour target; public readonly string method; public readonly double at;
            public PendingInvoke(MonoBehaviour target, string method, double at) { this.target = target; this.method = method; this.at = at; }
        }

        internal static void Resume(Coroutine c)
        {
            if (c.done) return;
            object y;
            try
            {
                if (!c.routine.MoveNext()) { Finish(c); return; }
                y = c.routine.Current;
            }
            catch (Exception e) { Debug.LogException(e); Finish(c); return; }
            c.waitingFor = null;
            c.resumeAt = frameCount + 1;
            c.resumeTime = time;
            if (y is WaitForSeconds w) c.resumeTime = time + w.seconds;
            else if (y is IEnumerator e) y = c.owner.StartCoroutine(e);
            if (y is Coroutine other && !other.done)
            {
                c.waitingFor = other;
                other.waiters.Add(c);
            }
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.coroutines.Remove(c);
            foreach (Coroutine w in c.waiters.ToArray())
                if (w.waitingFor == c) Resume(w);
        }

        internal static void Stop(Coroutine c)
        {
            c.done = true;
            c.owner.coroutines.Remove(c);
        }

        // ---------- frames ----------

        /// <summary>Seconds per frame (the target frame rate, 60 unless the game sets another).</summary>
        internal static float FrameTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); } }

        /// <summary>Presses a key for the next frame (Input.GetKeyDown answers true during it).</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>Runs one frame: Start, Update, due Invokes and coroutines, then destroys and scene loads.</summary>
        public static void Step()
        {
            inFrame = true;
            frameCount++;
            // Time moves on by a fixed FrameTime each frame, not by the real elapsed time that
            // Unity's Time.time follows; with targetFrameRate 30 each Step adds about 0.0333
            // seconds, and left unset it adds 1/60.
            time += FrameTime;
            try
            {
                for (int guard = 0; pendingStarts.Count > 0 && guard < 100; guard++)
                    foreach (Behaviour b in pendingStarts.ToArray())
                    {
                        if (b.destroyed) { pendingStarts.Remove(b); continue; }
                        if (!b.isActiveAndEnabled) continue;
                        pendingStarts.Remove(b);
                        b.started = true;
                        Call(b, "Start");
                    }
                foreach (Behaviour b in behaviours.ToArray())
                    if (b.started && b.isActiveAndEnabled) Call(b, "Update");
                foreach (PendingInvoke i in invokes.Where(x => x.at <= time).ToList())
                {
                    invokes.Remove(i);
                    if (i.target) Call(i.target, i.method);
                }
                foreach (Coroutine c in coroutines.ToArray())
                    if (!c.done && c.waitingFor == null && frameCount >= c.resumeAt && time >= c.resumeTime - 1e-9 && c.owner)
                        Resume(c);
                coroutines.RemoveAll(c => c.done);
                foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
                pendingDestroy.Clear();
            }
            finally { inFrame = false; keysDown.Clear(); }
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadNow(s);
            }
        }

        /// <summary>Runs frames until the given seconds of game time have passed.</summary>
        public static void Advance(float seconds)
        {
            double end = time + seconds - 1e-9;
            while (time < end && !QuitRequested) Step();
        }

        /// <summary>Sends OnApplicationFocus to every live behaviour, as the device does when the app loses or regains focus.</summary>
        public static void Focus(bool hasFocus) { Send("OnApplicationFocus", hasFocus); }

        /// <summary>Sends OnApplicationQuit to every live behaviour.</summary>
        public static void Quit() { Send("OnApplicationQuit"); }

        static void Send(string message, params object[] args)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (!b.destroyed) Call(b, message, args);
        }

        /// <summary>
        /// A click on a named (or "A/B" path) active object's UI handler, as a button's Inspector
        /// wiring calls it: a public method of one of its components, with the int argument where it
        /// takes one, or a left press where it takes pointer data. "Component.Method" names the
        /// component where several have the method (a shop's Close and its Popup's Close). False when
        /// there is no such handler.
        /// </summary>
        public static bool Click(string objectName, string method, int arg = 0)
        {
            GameObject target = GameObject.Find(objectName);
            int dot = method.LastIndexOf('.');
            string component = dot < 0 ? null : method.Substring(0, dot);
            method = method.Substring(dot + 1);
            foreach (Component c in target != null ? target.components.ToArray() : new Component[0])
            {
                if (component != null && c.GetType().Name != component) continue;
                MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && !x.IsStatic && x.GetParameters().Length <= 1);
                if (m == null) continue;
                Type p = m.GetParameters().Length == 1 ? m.GetParameters()[0].ParameterType : null;
                object value = p == typeof(EventSystems.PointerEventData)
                    ? new EventSystems.PointerEventData { button = EventSystems.PointerEventData.InputButton.Left } : (object)arg;
                Invoke(c, m, value);
                return true;
            }
            return false;
        }

        /// <summary>Every visible, non-empty Text with its object path, in hierarchy order.</summary>
        public static IEnumerable<KeyValuePair<string, string>> VisibleTexts()
        {
            foreach (GameObject go in LiveObjects())
                foreach (UI.Text t in go.GetComponents<UI.Text>())
                    if (t.isActiveAndEnabled && !string.IsNullOrEmpty(t.text))
                        yield return new KeyValuePair<string, string>(PathOf(go.transform), t.text);
        }

        /// <summary>The object's path from its root, "Root/Child/Name".</summary>
        public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
    }
}
