// Stand-in for UnityEngine.ParticleSystem and ParticleSystemStopAction (the Unity engine is not available here).
namespace UnityEngine
{
    public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }

    // No particles are drawn. A run starts when the object becomes active and lasts `duration` (1 s); a looping
    // system runs on. A run that ends with stopAction Callback sends OnParticleSystemStopped to the object.
    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            readonly ParticleSystem m_system;
            internal MainModule(ParticleSystem system) { m_system = system; }

            // Setters write through to the system, so a local copy works.
            public bool loop { get { return m_system.m_loop; } set { m_system.m_loop = value; } }
            public ParticleSystemStopAction stopAction { get { return m_system.m_stopAction; } set { m_system.m_stopAction = value; } }
            public float duration => m_system.m_duration;
        }

        internal bool m_loop = true;
        internal ParticleSystemStopAction m_stopAction;
        internal float m_duration = 1f;
        [System.NonSerialized] float m_elapsed;
        [System.NonSerialized] bool m_playing;

        public MainModule main => new MainModule(this);

        internal override void OnLiveChanged(bool live)
        {
            m_playing = live;
            m_elapsed = 0f;
        }

        internal void Tick(float dt)
        {
            if (!m_playing || m_loop) return;
            m_elapsed += dt;
            if (m_elapsed < m_duration) return;
            m_playing = false;
            if (m_stopAction == ParticleSystemStopAction.Callback) Engine.SendMessage(gameObject, "OnParticleSystemStopped");
        }
    }
}
