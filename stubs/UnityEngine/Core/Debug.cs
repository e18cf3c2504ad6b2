// Stand-in for UnityEngine.Debug (the Unity engine is not available here).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        // One line per message on standard output, with its level.
        static void Write(string level, object message)
        {
            string text = (message?.ToString() ?? "Null").Replace("\r", "").Replace('\n', ' ');
            Console.Out.WriteLine("[" + level + "] " + text);
        }

        public static void Log(object message) => Write("Log", message);
        public static void LogWarning(object message) => Write("Warning", message);
        public static void LogError(object message) => Write("Error", message);

        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace?.Split('\n')[0].Trim();
            Write("Exception", exception.GetType().Name + ": " + exception.Message + (string.IsNullOrEmpty(where) ? "" : " (" + where + ")"));
        }
    }
}
