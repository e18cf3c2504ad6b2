// Stand-in for UnityEngine.Camera and UnityEngine.Screen (the Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    // Looks along its local +z with +y up. Screen points are pixels from the bottom-left; z is the depth
    // along the view direction.
    public class Camera : Behaviour
    {
        static readonly List<Camera> s_cameras = new List<Camera>();

        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        public Camera() { s_cameras.Add(this); }

        public float aspect => (float)Screen.width / Screen.height;

        // The first enabled, active camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                s_cameras.RemoveAll(c => c.m_destroyed);
                foreach (Camera c in s_cameras)
                    if (c.enabled && c.m_gameObject != null && c.m_gameObject.tag == "MainCamera" && c.m_gameObject.activeInHierarchy)
                        return c;
                return null;
            }
        }

        // Half height and half width of the view at depth z (world units).
        void HalfExtents(float z, out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            halfW = halfH * aspect;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 v = Quaternion.Inverse(t.rotation) * (position - t.position);
            HalfExtents(v.z, out float halfW, out float halfH);
            float nx = halfW != 0f ? v.x / halfW : 0f, ny = halfH != 0f ? v.y / halfH : 0f;
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            HalfExtents(position.z, out float halfW, out float halfH);
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            Transform t = transform;
            return t.position + t.rotation * new Vector3(nx * halfW, ny * halfH, position.z);
        }

        // From the near plane through the screen point (parallel to the view for an orthographic camera).
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction);
        }
    }
}
