// Stand-in for UnityEngine.GameObject (the Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_components = new List<Component>();
        [NonSerialized] internal bool m_activeSelf = true;
        [NonSerialized] internal bool m_template;
        [NonSerialized] int m_layer;
        [NonSerialized] string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, null) { }
        public GameObject(string name, params Type[] components) : this(name, false, components) { }

        GameObject(string name, bool template, Type[] components)
        {
            m_name = name;
            m_template = template;
            bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Transform t = rect ? new RectTransform() : new Transform();
            t.m_gameObject = this;
            m_components.Add(t);
            if (!template) Engine.AddRoot(this);
            if (components != null)
                foreach (Type c in components)
                    if (c != typeof(Transform) && c != typeof(RectTransform)) AddComponent(c);
        }

        // A root that is not in the scene (a prefab): it and everything under it get no messages.
        internal static GameObject CreateTemplate(string name, params Type[] components) => new GameObject(name, true, components);

        public Transform transform => (Transform)m_components[0];
        public GameObject gameObject => this;

        /// <summary>
        /// Any int is stored here, so a layer outside 0 to 31 is kept as given, unlike Unity, which
        /// only accepts layers in that range and logs an error otherwise.
        /// </summary>
        public int layer { get { return m_layer; } set { m_layer = value; } }
        /// <summary>
        /// Any string is stored here and null becomes "Untagged", unlike Unity, which refuses a tag
        /// that is not defined in its tag list.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }

        public bool activeSelf => m_activeSelf;

        // Active itself and all its parents, and part of the scene (not a template).
        public bool activeInHierarchy => !m_destroyed && m_activeSelf && ParentActive();

        bool ParentActive()
        {
            Transform p = transform.m_parent;
            if (p == null) return !m_template;
            return p.m_gameObject.activeInHierarchy;
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            m_activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (m_destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject " + m_name);
            if (componentType == typeof(RectTransform))
                return transform as RectTransform ?? Transform.ReplaceWithRect(this);
            if (typeof(Transform).IsAssignableFrom(componentType)) return transform;
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            Engine.Refresh(this, c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(transform, includeInactive, list);
            return list.ToArray();
        }

        static void CollectInChildren<T>(Transform t, bool includeInactive, List<T> list)
        {
            GameObject go = t.m_gameObject;
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_components)
                if (!c.m_destroyed && c is T x) list.Add(x);
            foreach (Transform child in t.m_children.ToArray())
                CollectInChildren(child, includeInactive, list);
        }

        // The first active object in the scene with this tag, or null.
        public static GameObject FindWithTag(string tag)
        {
            // A tag that no object carries, defined or not, gives null here, unlike Unity, which
            // throws for a tag that is not defined.
            foreach (GameObject go in Engine.LiveObjects())
                if (go.m_tag == tag) return go;
            return null;
        }
    }
}
