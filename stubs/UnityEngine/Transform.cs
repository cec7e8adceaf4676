// Plain stand-in of Unity's Transform and RectTransform: hierarchy, names and paths, sibling
// order, position (a parent's position plus its scaled local offset; rotation does not move
// children), scale, euler angles and rotation, sizeDelta.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [System.NonSerialized] Transform m_parent;
        [System.NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value); }
        }

        public Transform root { get { return m_parent == null ? this : m_parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent) return;
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            m_parent = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.asset) Engine.roots.Add(gameObject);
            if (worldPositionStays) position = world;
            bool isActive = gameObject.activeInHierarchy;
            if (!wasActive && isActive) Engine.Activate(gameObject);
            else if (wasActive && !isActive) Engine.Deactivate(gameObject);
        }

        public Vector3 position
        {
            get
            {
                if (m_parent == null) return localPosition;
                Vector3 s = m_parent.lossyScale;
                return m_parent.position + new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
            }
            set
            {
                if (m_parent == null) { localPosition = value; return; }
                Vector3 s = m_parent.lossyScale, d = value - m_parent.position;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Vector3 lossyScale
        {
            get
            {
                if (m_parent == null) return localScale;
                Vector3 p = m_parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 eulerAngles
        {
            // World angles are the parent's angles plus the local ones, added axis by axis. Unity
            // composes the rotations, and the two agree only for turns about a single axis.
            get { return m_parent == null ? localEulerAngles : m_parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = m_parent == null ? value : value - m_parent.eulerAngles; }
        }
        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        /// <summary>Relative path "A/B"; on a scene's objects a missing name answers with a blank child.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part && !c.destroyed) { next = c; break; }
                // On a scene-built object, a missing name is created as a blank child, and the
                // search goes on through it. Unity's Find returns null here.
                if (next == null && t.gameObject.lenient)
                {
                    var blank = new GameObject(part);
                    blank.lenient = true;
                    blank.transform.SetParent(t, false);
                    next = blank.transform;
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null) return;
            m_parent.children.Remove(this);
            m_parent.children.Insert(Mathf.Clamp(index, 0, m_parent.children.Count), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
