// Stand-in for the Unity engine's Debug: writes log lines to the console, with a prefix per kind
// (errors and exceptions to the error stream).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild
        {
            // Always false; Unity answers true in the Editor and development builds.
            get { return false; }
        }

        public static void Log(object message)
        {
            Console.Out.WriteLine("[Log] " + Text(message));
        }

        public static void Log(object message, Object context)
        {
            // Context is dropped; Unity's console highlights that object.
            Log(message);
        }

        public static void LogWarning(object message)
        {
            Console.Out.WriteLine("[Warning] " + Text(message));
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("[Error] " + Text(message));
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("[Exception] " + exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        private static string Text(object aMessage)
        {
            return aMessage == null ? "Null" : aMessage.ToString();
        }
    }
}
