// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode (the Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // One pointer: the mouse and touch 0 are the same finger. Player (Tap/Drag, UI clicks) drives it through the
    // internal setters; Down/Up edges and touch phases are worked out when a frame starts.
    public static class Input
    {
        static Vector3 s_mouse, s_mouseLastFrame;
        static bool s_held, s_heldLastFrame, s_down, s_up, s_moved, s_uiPointer;
        static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_keysLastFrame = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition => s_mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && (s_down || s_uiPointer);
        public static bool GetMouseButtonUp(int button) => button == 0 && s_up;

        // The finger still counts on the frame it lifts, with phase Ended.
        public static int touchCount => s_held || s_up || s_uiPointer ? 1 : 0;

        public static Touch GetTouch(int index)
        {
            if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
            TouchPhase phase = s_down || s_uiPointer ? TouchPhase.Began : s_up ? TouchPhase.Ended
                : s_moved ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { position = new Vector2(s_mouse.x, s_mouse.y), phase = phase };
        }

        public static bool GetKeyUp(KeyCode key) => s_keysUp.Contains(key);

        // Pointer at a screen position in pixels (origin bottom-left), held or not. mousePosition changes at once;
        // GetMouseButtonDown/Up and the touch phase follow from the next frame.
        internal static void SetMouse(Vector3 position, bool down)
        {
            s_mouse = position;
            s_held = down;
        }

        // While Player.UI delivers a click or press: the pointer reads as just pressed (Began), whatever the frame state.
        internal static void SetUIPointer(bool down) => s_uiPointer = down;

        // A key held or released (public so tests can press keys); GetKeyUp is true for the frame after a release.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) s_keys.Add(key);
            else s_keys.Remove(key);
        }

        internal static void BeginFrame()
        {
            s_down = s_held && !s_heldLastFrame;
            s_up = !s_held && s_heldLastFrame;
            s_heldLastFrame = s_held;
            s_moved = s_mouse != s_mouseLastFrame;
            s_mouseLastFrame = s_mouse;

            s_keysUp.Clear();
            foreach (KeyCode k in s_keysLastFrame) if (!s_keys.Contains(k)) s_keysUp.Add(k);
            s_keysLastFrame.Clear();
            s_keysLastFrame.UnionWith(s_keys);
        }

        internal static void Reset()
        {
            s_mouse = s_mouseLastFrame = Vector3.zero;
            s_held = s_heldLastFrame = s_down = s_up = s_moved = s_uiPointer = false;
            s_keys.Clear();
            s_keysLastFrame.Clear();
            s_keysUp.Clear();
        }
    }
}
