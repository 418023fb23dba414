// Stand-in for Firebase Analytics (Firebase.Analytics). An analytics service, so a plain stand-in: each
// event is printed as one line, "[Firebase] name {param=value, ...}", with its parameters as the SDK
// would send them (numbers in invariant culture). Null entries in the parameter array are skipped.
using System.Globalization;
using System.Linq;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            FirebaseLoop.Use();
            string line = "[Firebase] " + name + " {" + string.Join(", ", (parameters ?? new Parameter[0])
                .Where(p => p != null).Select(p => p.Name + "=" + p.Text)) + "}";
            UnityEngine.Debug.Log(line);
        }
    }

    public sealed class Parameter
    {
        internal readonly string Name;
        internal readonly string Text;

        public Parameter(string name, string value)
        {
            Name = name;
            Text = value ?? "null";
        }

        public Parameter(string name, long value)
        {
            Name = name;
            Text = value.ToString(CultureInfo.InvariantCulture);
        }

        public Parameter(string name, double value)
        {
            Name = name;
            Text = value.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
