// Stand-in for UnityEngine.Transform, RectTransform and Space (the Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;

        protected internal Transform() { }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value.normalized; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = (m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value).normalized; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        // Product of the scales up the chain (exact while no parent is rotated against a non-uniform scale).
        public Vector3 lossyScale => m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale);

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, p);
            return m_parent == null ? q : m_parent.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_parent != null) p = m_parent.InverseTransformPoint(p);
            Vector3 q = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
            return new Vector3(Div(q.x, m_localScale.x), Div(q.y, m_localScale.y), Div(q.z, m_localScale.z));
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public int childCount => m_children.Count;

        public Transform GetChild(int index)
        {
            // An out-of-range index throws ArgumentOutOfRangeException in this stub, while Unity
            // throws a UnityException with the same message.
            if (index < 0 || index >= m_children.Count) throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return m_children[index];
        }

        // Looks up a direct child by name; '/' separates the names of nested children. Null when missing.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.m_children)
                    if (c.m_gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.m_parent)
                if (t == p) return true;
            return false;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        // worldPositionStays keeps the world position, rotation and scale; otherwise the local values stay.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent || m_destroyed) return;
            if (p != null && p.IsChildOf(this)) throw new InvalidOperationException("Cannot parent " + name + " under its own child");
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (m_parent != null) m_parent.m_children.Remove(this);
            else Engine.RemoveRoot(m_gameObject);
            m_parent = p;
            if (p != null) p.m_children.Add(this);
            else Engine.AddRoot(m_gameObject);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.Refresh(m_gameObject);
        }

        // Moves this among its parent's children (the order GetChild sees). Roots keep their order.
        public void SetSiblingIndex(int index)
        {
            if (m_parent == null) return;
            List<Transform> s = m_parent.m_children;
            s.Remove(this);
            s.Insert(Math.Max(0, Math.Min(index, s.Count)), this);
        }

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion r = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = m_localRotation * r;
            else rotation = r * rotation;
        }

        // AddComponent<RectTransform>() turns the object's Transform into a RectTransform in place.
        internal static RectTransform ReplaceWithRect(GameObject go)
        {
            Transform old = go.transform;
            var rt = new RectTransform
            {
                m_gameObject = go, m_parent = old.m_parent,
                m_localPosition = old.m_localPosition, m_localRotation = old.m_localRotation, m_localScale = old.m_localScale,
            };
            rt.m_children.AddRange(old.m_children);
            foreach (Transform c in rt.m_children) c.m_parent = rt;
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
            go.m_components[0] = rt;
            rt.m_live = old.m_live;
            old.m_destroyed = true;
            return rt;
        }
    }

    // UI objects carry a RectTransform (a view line ": RectTransform" turns the Transform into one); there is no
    // layout, so it behaves as a Transform.
    public class RectTransform : Transform { }
}
