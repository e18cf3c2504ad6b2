// Stand-in for UnityEngine.Object (the Unity engine is not available here).
using System;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal string m_name;
        [NonSerialized] internal bool m_destroyed;
        [NonSerialized] readonly int m_id = ++s_nextId;
        static int s_nextId;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => m_id;
        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, true);
        // With a parent the copy keeps the original's local position, rotation and scale.
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false);

        // Destroy takes effect at the end of the frame; DestroyImmediate at once.
        public static void Destroy(Object obj) => Engine.DestroyLater(obj);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        // There is one scene and no scene loading, so this keeps nothing apart; Player.Reset clears these objects too.
        public static void DontDestroyOnLoad(Object target) { }
    }
}
