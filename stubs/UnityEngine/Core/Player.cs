// Stand-in for the Unity player loop: a small entry for the host and tests (not a Unity API).
using System;

namespace UnityEngine
{
    public static partial class Player
    {
        const float DefaultDt = 1f / 30f;

        // Raised at the end of Reset; other stand-ins clear their static state here.
        public static event Action OnReset;

        // One frame of dt seconds: Start, FixedUpdate (0.02 s steps), Update, coroutines, LateUpdate, destroys.
        public static void Step(float dt) => Engine.Step(dt);

        public static void Run(float seconds, float dt = DefaultDt)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / dt - 1e-4));
            for (int i = 0; i < frames; i++) Step(dt);
        }

        // A finger at (x, y) screen pixels: down for one frame, up the next.
        public static void Tap(float x, float y)
        {
            var p = new Vector3(x, y, 0f);
            Input.SetMouse(p, true);
            Step(DefaultDt);
            Input.SetMouse(p, false);
            Step(DefaultDt);
        }

        // Down at (x1, y1), moved to (x2, y2) over a few frames while held, then up.
        public static void Drag(float x1, float y1, float x2, float y2)
        {
            const int moves = 6;
            Input.SetMouse(new Vector3(x1, y1, 0f), true);
            Step(DefaultDt);
            for (int i = 1; i <= moves; i++)
            {
                float t = (float)i / moves;
                Input.SetMouse(new Vector3(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, 0f), true);
                Step(DefaultDt);
            }
            Input.SetMouse(new Vector3(x2, y2, 0f), false);
            Step(DefaultDt);
        }

        public static void Pause()
        {
            Engine.Broadcast("OnApplicationPause", true);
            PlayerPrefs.Save();
        }

        public static void Resume() => Engine.Broadcast("OnApplicationPause", false);

        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // Destroys every scene object at once (no messages), resets Time, Input and the PlayerPrefs cache, then raises OnReset.
        public static void Reset()
        {
            Engine.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.ResetCache();
            OnReset?.Invoke();
        }
    }
}
