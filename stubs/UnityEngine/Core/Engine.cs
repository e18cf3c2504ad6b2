// Stand-in for the Unity engine's object registry, message dispatch and frame loop (the Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Engine
    {
        static readonly List<GameObject> s_roots = new List<GameObject>();
        static readonly List<Object> s_pendingDestroy = new List<Object>();
        static float s_fixedAccumulator;
        // True while Player.Reset tears the scene down: no messages then.
        static bool s_silent;

        internal static void AddRoot(GameObject go)
        {
            if (!go.m_template && !go.m_destroyed && !s_roots.Contains(go)) s_roots.Add(go);
        }
        internal static void RemoveRoot(GameObject go) => s_roots.Remove(go);

        // ---------- live objects ----------

        // Active objects in the scene, parents before children, in sibling order.
        internal static List<GameObject> LiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject root in s_roots.ToArray()) Collect(root.transform, list);
            return list;
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            GameObject go = t.m_gameObject;
            if (go.m_destroyed || !go.m_activeSelf) return;
            list.Add(go);
            foreach (Transform c in t.m_children) Collect(c, list);
        }

        internal static List<Component> LiveComponents()
        {
            var list = new List<Component>();
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.m_components)
                    if (!c.m_destroyed) list.Add(c);
            return list;
        }

        static bool IsLive(MonoBehaviour mb) => !mb.m_destroyed && mb.enabled && mb.m_gameObject.activeInHierarchy;

        // ---------- messages ----------

        static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();

        // The most-derived declaration of a message method, any access; null when the class has none.
        static MethodInfo FindMessage(Type type, string message)
        {
            if (s_messages.TryGetValue((type, message), out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            // Every other message is looked up with no parameters, so a message that takes one in
            // Unity, such as OnApplicationFocus(bool) or OnCollisionEnter, is never found or sent
            // here.
            int arity = message == "OnApplicationPause" ? 1 : 0;   // the only message with an argument (bool)
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags))
                    if (m.Name == message && m.GetParameters().Length == arity && !m.IsGenericMethodDefinition) { found = m; break; }
            s_messages[(type, message)] = found;
            return found;
        }

        internal static bool HasMessage(MonoBehaviour mb, string message) => FindMessage(mb.GetType(), message) != null;

        // Calls a message; an exception is logged and the caller goes on.
        internal static object Send(MonoBehaviour mb, string message, object arg = null)
        {
            MethodInfo m = FindMessage(mb.GetType(), message);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, arg == null ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        static void SendToLive(string message, Func<MonoBehaviour, bool> filter = null, object arg = null)
        {
            foreach (Component c in LiveComponents())
                if (c is MonoBehaviour mb && HasMessage(mb, message) && IsLive(mb) && (filter == null || filter(mb)))
                    Send(mb, message, arg);
        }

        internal static void Broadcast(string message, object arg = null) => SendToLive(message, mb => mb.m_awoken, arg);

        // Sends the object's own behaviours a message (e.g. OnParticleSystemStopped).
        internal static void SendMessage(GameObject go, string message)
        {
            foreach (Component c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && mb.m_awoken && IsLive(mb)) Send(mb, message);
        }

        // ---------- activation ----------

        // Brings components in line with their object's state: Awake the first time the object is live.
        // Only the given component, or the whole subtree.
        internal static void Refresh(GameObject go, Component only = null)
        {
            if (s_silent || go.m_destroyed) return;
            if (only != null) RefreshComponent(only);
            else RefreshTree(go.transform);
        }

        static void RefreshTree(Transform t)
        {
            GameObject go = t.m_gameObject;
            if (go.m_destroyed) return;
            foreach (Component c in go.m_components.ToArray()) RefreshComponent(c);
            foreach (Transform child in t.m_children.ToArray())
                if (child.m_parent == t) RefreshTree(child);
        }

        static void RefreshComponent(Component c)
        {
            if (c.m_destroyed) return;
            bool live = c.m_gameObject.activeInHierarchy;
            if (c is MonoBehaviour mb)
            {
                if (live && !mb.m_awoken)
                {
                    mb.m_awoken = true;
                    Send(mb, "Awake");
                    live = !mb.m_destroyed && mb.m_gameObject.activeInHierarchy;
                }
            }
            if (c.m_live != live && !c.m_destroyed)
            {
                c.m_live = live;
                c.OnLiveChanged(live);
            }
        }

        // ---------- destroy ----------

        internal static void DestroyLater(Object obj)
        {
            if (obj != null && !s_pendingDestroy.Contains(obj)) s_pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform) Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && !s_silent) SendDestroyMessages(mb);
                c.m_gameObject.m_components.Remove(c);
                MarkDestroyed(c);
            }
            else obj.m_destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (!s_silent)
            {
                foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
                    if (mb.m_awoken && !mb.m_destroyed) Send(mb, "OnDestroy");
                if (go.m_destroyed) return;
            }
            Transform t = go.transform;
            if (t.m_parent != null) t.m_parent.m_children.Remove(t);
            else RemoveRoot(go);
            MarkTree(t);
        }

        static void SendDestroyMessages(MonoBehaviour mb)
        {
            if (mb.m_awoken) Send(mb, "OnDestroy");
        }

        static void MarkTree(Transform t)
        {
            t.m_gameObject.m_destroyed = true;
            foreach (Component c in t.m_gameObject.m_components) MarkDestroyed(c);
            foreach (Transform child in t.m_children) MarkTree(child);
        }

        static void MarkDestroyed(Component c)
        {
            if (c.m_live) { c.m_live = false; c.OnLiveChanged(false); }
            c.m_destroyed = true;
        }

        static void FlushDestroys()
        {
            for (int guard = 0; s_pendingDestroy.Count > 0 && guard < 100; guard++)
            {
                Object[] batch = s_pendingDestroy.ToArray();
                s_pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        // ---------- instantiate ----------

        // Copies the original's whole object tree. Without a parent the copy is a scene root at the original's
        // world position; with one it keeps the original's local values.
        internal static Object Clone(Object original, Transform parent, bool worldSpace)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.m_gameObject;
            // Only GameObjects and Components can be copied here, unlike Unity, whose Instantiate
            // also copies other Objects such as materials or ScriptableObjects.
            if (srcGo == null) throw new NotSupportedException("Only GameObjects and Components can be instantiated here.");

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            Transform src = srcGo.transform;
            GameObject root = CopyTree(src, null, map, pairs);
            root.m_name = srcGo.m_name + "(Clone)";
            // Every field of every copy is set before any message runs.
            foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);

            Transform rt = root.transform;
            if (worldSpace)
            {
                rt.m_localPosition = src.position;
                rt.m_localRotation = src.rotation;
                rt.m_localScale = src.lossyScale;
            }
            root.m_template = false;
            if (parent != null) rt.SetParent(parent, worldSpace);
            else
            {
                AddRoot(root);
                Refresh(root);
            }
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CopyTree(Transform src, Transform dstParent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            GameObject from = src.m_gameObject;
            GameObject go = GameObject.CreateTemplate(from.m_name, src is RectTransform ? new[] { typeof(RectTransform) } : null);
            go.m_activeSelf = from.m_activeSelf;
            go.layer = from.layer;
            go.tag = from.tag;
            map[from] = go;
            foreach (Component c in from.m_components)
            {
                if (c.m_destroyed) continue;
                Component copy;
                if (c is Transform) copy = go.transform;
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.m_gameObject = go;
                    go.m_components.Add(copy);
                }
                map[c] = copy;
                pairs.Add((c, copy));
            }
            if (dstParent != null)
            {
                go.m_template = false;
                go.transform.m_parent = dstParent;
                dstParent.m_children.Add(go.transform);
            }
            foreach (Transform child in src.m_children)
                if (!child.m_gameObject.m_destroyed) CopyTree(child, go.transform, map, pairs);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, bool> s_plainStructs = new Dictionary<Type, bool>();

        static FieldInfo[] Fields(Type type)
        {
            if (s_fields.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) list.Add(f);
            return s_fields[type] = list.ToArray();
        }

        // The copy rule: all instance fields but [NonSerialized] ones; delegates are left null; references into
        // the copied tree are remapped; arrays, lists, dictionaries and [Serializable] objects are deep-copied.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Private fields without SerializeField are copied too, unlike Unity's Instantiate,
            // which carries over only serialized fields.
            foreach (FieldInfo f in Fields(from.GetType()))
                f.SetValue(to, typeof(Delegate).IsAssignableFrom(f.FieldType) ? null : CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v is MemberInfo) return v;
            if (v is Delegate) return null;
            if (v is Object uo) return map.TryGetValue(uo, out object mapped) ? mapped : uo;
            Type t = v.GetType();
            if (t.IsValueType)
            {
                if (IsPlainStruct(t)) return v;
                object boxed = RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, boxed, map);
                return boxed;
            }
            if (map.TryGetValue(v, out object done)) return done;
            if (v is Array array && t.GetArrayRank() == 1)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                map[v] = copy;
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            // Dictionaries are deep-copied here, while Unity does not serialize them, so its
            // Instantiate does not copy them.
            if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || t.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
            {
                object copy = Activator.CreateInstance(t);
                map[v] = copy;
                if (v is IDictionary d)
                    foreach (DictionaryEntry e in d) ((IDictionary)copy)[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                else
                    foreach (object e in (IList)v) ((IList)copy).Add(CopyValue(e, map));
                return copy;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = copy;
                CopyFields(v, copy, map);
                return copy;
            }
            // Instances of classes without [Serializable], and arrays of more than one dimension,
            // end up shared by the original and the copy; Unity serializes neither, so its copies
            // never share them.
            return v;   // other objects are shared
        }

        static bool IsPlainStruct(Type t)
        {
            if (t.IsPrimitive || t.IsEnum) return true;
            if (s_plainStructs.TryGetValue(t, out bool plain)) return plain;
            plain = true;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.FieldType.IsValueType || !IsPlainStruct(f.FieldType)) { plain = false; break; }
            return s_plainStructs[t] = plain;
        }

        // ---------- frame ----------

        internal static void Step(float dt)
        {
            Time.BeginFrame(dt);
            Input.BeginFrame();

            foreach (Component c in LiveComponents())
                if (c is MonoBehaviour mb && !mb.m_started && mb.m_awoken && IsLive(mb))
                {
                    mb.m_started = true;
                    if (Send(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
                }

            s_fixedAccumulator += Time.deltaTime;
            if (s_fixedAccumulator >= Time.fixedDeltaTime)
            {
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                for (; s_fixedAccumulator >= Time.fixedDeltaTime; s_fixedAccumulator -= Time.fixedDeltaTime)
                    SendToLive("FixedUpdate", Started);
                Time.deltaTime = frameDelta;
            }

            SendToLive("Update", Started);
            Coroutine.RunAll();
            foreach (Component c in LiveComponents())
                if (c is ParticleSystem ps) ps.Tick(Time.deltaTime);
            SendToLive("LateUpdate", Started);
            FlushDestroys();
        }

        static bool Started(MonoBehaviour mb) => mb.m_started;

        // Removes every scene object at once, with no messages.
        internal static void Reset()
        {
            s_silent = true;
            try
            {
                foreach (GameObject root in s_roots.ToArray()) DestroyNow(root);
            }
            finally { s_silent = false; }
            s_roots.Clear();
            s_pendingDestroy.Clear();
            s_fixedAccumulator = 0f;
            Coroutine.Clear();
        }
    }
}
