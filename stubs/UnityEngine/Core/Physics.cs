// Stand-in for UnityEngine.Physics, Ray, Collider and BoxCollider (the Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }
        public override string ToString() => "Origin: " + origin + ", Dir: " + m_direction;
    }

    public abstract class Collider : Component
    {
        internal static readonly List<Collider> s_all = new List<Collider>();
        protected Collider() { s_all.Add(this); }

        public bool enabled = true;

        // The collider's world-space axis-aligned box.
        internal abstract void WorldBounds(out Vector3 min, out Vector3 max);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box is taken as the axis-aligned box around its eight transformed corners, so a
        /// rotated collider is hit over a larger region than Unity's oriented-box test would hit.
        /// </summary>
        internal override void WorldBounds(out Vector3 min, out Vector3 max)
        {
            Transform t = transform;
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                Vector3 p = t.TransformPoint(center + Vector3.Scale(size, corner));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        // True when the ray meets, within maxDistance, an enabled collider on an active object whose layer is in
        // the mask. A ray that starts inside a box does not hit it.
        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            Collider.s_all.RemoveAll(c => c.m_destroyed);
            foreach (Collider c in Collider.s_all)
            {
                if (!c.enabled || c.m_gameObject == null || !c.m_gameObject.activeInHierarchy) continue;
                if ((layerMask & (1 << c.m_gameObject.layer)) == 0) continue;
                c.WorldBounds(out Vector3 min, out Vector3 max);
                if (Slab(ray, min, max, out float d) && d <= maxDistance) return true;
            }
            return false;
        }

        static bool Slab(Ray ray, Vector3 min, Vector3 max, out float distance)
        {
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            Vector3 o = ray.origin, d = ray.direction;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                tNear = Math.Max(tNear, Math.Min(t1, t2));
                tFar = Math.Min(tFar, Math.Max(t1, t2));
            }
            distance = tNear;
            return tNear <= tFar && tNear >= 0f;
        }
    }
}
