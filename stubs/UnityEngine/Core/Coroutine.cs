// Stand-in for UnityEngine.Coroutine and the yield instructions (the Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        // A coroutine that yields this waits while it is true (stand-ins such as tweens override it).
        internal virtual bool KeepWaiting => false;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    // A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        static readonly List<Coroutine> s_running = new List<Coroutine>();

        readonly MonoBehaviour m_owner;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        object m_wait;
        int m_waitFrame;
        float m_resumeTime;
        bool m_done;

        Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        internal override bool KeepWaiting => !m_done;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            s_running.Add(co);
            co.Advance();
            return co;
        }

        void Stop()
        {
            m_done = true;
            s_running.Remove(this);
        }

        internal static void Clear()
        {
            foreach (Coroutine co in s_running) co.m_done = true;
            s_running.Clear();
        }

        // Resumes every coroutine whose wait is over (after Update, as in Unity). A coroutine stops when its
        // behaviour is destroyed or its object goes inactive.
        internal static void RunAll()
        {
            foreach (Coroutine co in s_running.ToArray())
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed || !co.m_owner.gameObject.activeInHierarchy) { co.Stop(); continue; }
                if (!co.Waiting()) co.Advance();
            }
        }

        bool Waiting()
        {
            if (m_waitFrame == Time.frameCount) return true;
            switch (m_wait)
            {
                case WaitForSeconds _: return Time.time < m_resumeTime;
                case YieldInstruction y: return y.KeepWaiting;
                case CustomYieldInstruction c: return c.keepWaiting;
                default: return false;
            }
        }

        void Advance()
        {
            while (m_stack.Count > 0)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!more) { m_stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    m_stack.Push(nested);
                    continue;
                }
                m_wait = current;
                m_waitFrame = Time.frameCount;
                if (current is WaitForSeconds w) m_resumeTime = Time.time + w.m_seconds;
                return;
            }
            Stop();
        }
    }
}
