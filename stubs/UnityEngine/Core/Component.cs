// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (the Unity engine is not available here).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;
        // Whether the engine last saw this component's object active in the scene.
        [NonSerialized] internal bool m_live;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.transform;

        public override string name
        {
            get { return m_gameObject?.name; }
            set { if (m_gameObject != null) m_gameObject.name = value; }
        }

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();

        // Called by the engine when the object becomes live (active in the scene) or stops being live.
        internal virtual void OnLiveChanged(bool live) { }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;   // copied by Instantiate

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_gameObject != null && !m_destroyed) Engine.Refresh(m_gameObject, this);
            }
        }

        public bool isActiveAndEnabled => m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy;
    }
}
