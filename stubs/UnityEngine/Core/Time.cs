// Stand-in for UnityEngine.Time (the Unity engine is not available here).
namespace UnityEngine
{
    /// <summary>
    /// Values move only by each BeginFrame's dt, not by the real clock as in Unity.
    /// </summary>
    public static class Time
    {
        // Set by Player.Step: deltaTime = dt * timeScale, unscaledDeltaTime = dt.
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
