// Stand-in for UnityEngine.Debug: logs to standard output (warnings "WARNING: ", errors "ERROR: ");
// isDebugBuild is set by the host through Engine.Reset.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild { get; internal set; }

        private static string Text(object message) => message == null ? "Null" : message.ToString();

        private static void Write(string prefix, string text) => Console.Out.WriteLine(prefix + text);

        public static void Log(object message) => Write("", Text(message));

        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));

        public static void LogWarning(object message) => Write("WARNING: ", Text(message));

        public static void LogWarningFormat(string format, params object[] args) => Write("WARNING: ", string.Format(format, args));

        /// <summary>
        /// The context object is ignored in this stub, unlike Unity, where it links the message to
        /// that object in the editor.
        /// </summary>
        public static void LogWarningFormat(Object context, string format, params object[] args) => Write("WARNING: ", string.Format(format, args));

        public static void LogError(object message) => Write("ERROR: ", Text(message));

        public static void LogErrorFormat(string format, params object[] args) => Write("ERROR: ", string.Format(format, args));

        public static void LogErrorFormat(Object context, string format, params object[] args) => Write("ERROR: ", string.Format(format, args));

        // The exception with its stack trace, without the reflection frames of the message dispatch.
        public static void LogException(Exception exception)
        {
            if (exception == null)
            {
                Write("ERROR: ", "Null");
                return;
            }
            var lines = exception.ToString().Split('\n');
            var kept = new System.Text.StringBuilder();
            foreach (var line in lines)
            {
                var trimmed = line.TrimStart();
                if (trimmed.StartsWith("at System.Reflection.") || trimmed.StartsWith("at UnityEngine.Messages.")
                    || trimmed.StartsWith("at UnityEngine.CoroutineRunner."))
                {
                    continue;
                }
                kept.Append(kept.Length > 0 ? "\n" : "").Append(line.TrimEnd('\r'));
            }
            Write("ERROR: ", kept.ToString());
        }

        public static void LogException(Exception exception, Object context) => LogException(exception);

        /// <summary>
        /// Does nothing here, unlike Unity, whose Debug.Break pauses the editor.
        /// </summary>
        public static void Break()
        {
        }
    }
}
