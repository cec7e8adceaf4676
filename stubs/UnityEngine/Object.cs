// Plain stand-in of the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour):
// enough of the engine for the game's scripts to run outside Unity. Not Unity's code; written from
// the game's callers. Objects live in a hierarchy of roots kept by Engine (Engine.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string m_name = "";
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : m_name; }
            set { if (this is Component c) c.gameObject.name = value; else m_name = value; }
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>Destroys at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.pendingDestroy.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity keeps only root objects alive across loads and logs a warning for any other
            // object. This stub instead marks the root of the target's hierarchy as persistent.
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform m_transform;
        bool m_active = true;
        internal bool persistent;
        internal bool asset;    // a prefab: kept outside the scene, never awake
        internal bool lenient;  // built by a scene: missing children and built-in components appear blank
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            lenient = Engine.loading;
            // Every object gets a RectTransform here, whereas Unity gives a plain Transform to
            // objects that are not UI.
            m_transform = new RectTransform();
            m_transform.Attach(this);
            components.Add(m_transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !m_active) return false;
                Transform p = m_transform.parent;
                return p == null ? !asset : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool was = activeInHierarchy;
            m_active = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            if (activeInHierarchy && !Engine.loading) Engine.Activate(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        /// <summary>
        /// When the object's own components have no match, Unity returns null. This stub instead
        /// adds a blank built-in component if a scene built the object.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // A scene's objects answer a built-in engine or UI component with a blank one.
            if (lenient && Engine.blankComponents.Contains(type)) return AddComponent(type);
            return null;
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                found = true;
                Engine.Invoke(c, m, value);
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name (or "A/B" path) among all live objects.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == parts[i];
                }
                if (ok) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.LiveObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }
    }

    public class Component : Object
    {
        GameObject m_gameObject;
        internal void Attach(GameObject go) { m_gameObject = go; }

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponentsInParent<T>()
        {
            var found = new List<T>();
            // Unity's default skips inactive objects. This loop walks every ancestor, active or
            // not.
            for (Transform t = transform; t != null; t = t.parent)
                found.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        internal bool awoken, started, enabledCalled;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (value && gameObject.activeInHierarchy) Engine.Activate(this);
                else if (!value) Engine.Disable(this);
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && !destroyed && gameObject.activeInHierarchy; } }
    }
}
