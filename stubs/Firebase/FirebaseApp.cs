// Stand-in for the Firebase app core (Firebase.FirebaseApp, AppOptions, FirebaseException). Firebase is a
// remote service, so this is a plain stand-in: named apps are kept in memory only (forgotten when the
// engine is reset) and nothing is ever sent over the network.
using System;
using System.Collections.Generic;

namespace Firebase
{
    public sealed class FirebaseApp
    {
        private static readonly Dictionary<string, FirebaseApp> Apps = new Dictionary<string, FirebaseApp>();

        private FirebaseApp(AppOptions options)
        {
            Options = options;
        }

        public AppOptions Options { get; }

        // Null if no app of that name was created since the last engine reset.
        public static FirebaseApp GetInstance(string name)
        {
            FirebaseLoop.Use();
            return Apps.TryGetValue(name, out var app) ? app : null;
        }

        // Like the SDK, refuses a second app of the same name.
        public static FirebaseApp Create(AppOptions options, string name)
        {
            FirebaseLoop.Use();
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (Apps.ContainsKey(name))
            {
                throw new FirebaseException("FirebaseApp named " + name + " already exists.");
            }
            return Apps[name] = new FirebaseApp(options);
        }

        internal static void Forget() => Apps.Clear();
    }

    public sealed class AppOptions
    {
        public Uri DatabaseUrl { get; set; }

        public string ApiKey { get; set; }

        public string ProjectId { get; set; }
    }

    public class FirebaseException : Exception
    {
        public FirebaseException(string message) : base(message)
        {
        }
    }
}
