// Stand-in for Firebase Authentication (Firebase.Auth). A sign-in service, so a plain stand-in:
// anonymous sign-in gives a generated user id kept in <persistentDataPath>/firebase-auth.json, so the
// same user is signed in again run after run (CurrentUser is restored like the SDK's persisted user).
// SignOut forgets that user, as the service does; the next anonymous sign-in makes a new id.
// Facebook sign-in refuses: its task faults with FirebaseException "sign-in service not available".
// Tasks complete on the next frame, on the player loop (see FirebaseLoop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.Auth
{
    public sealed class FirebaseAuth : IDisposable
    {
        private const string FileName = "firebase-auth.json";

        private static readonly Dictionary<FirebaseApp, FirebaseAuth> Instances = new Dictionary<FirebaseApp, FirebaseAuth>();
        private static FirebaseUser user;
        private static bool loaded;

        private readonly FirebaseApp app;

        private FirebaseAuth(FirebaseApp app)
        {
            this.app = app;
        }

        public static FirebaseAuth GetAuth(FirebaseApp app)
        {
            FirebaseLoop.Use();
            if (app == null)
            {
                throw new ArgumentNullException(nameof(app));
            }
            if (!Instances.TryGetValue(app, out var auth))
            {
                Instances[app] = auth = new FirebaseAuth(app);
            }
            return auth;
        }

        public FirebaseUser CurrentUser
        {
            get
            {
                Load();
                return user;
            }
        }

        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            Load();
            return FirebaseLoop.Later<FirebaseUser>(source =>
            {
                if (user == null)
                {
                    user = new FirebaseUser(Guid.NewGuid().ToString("N").Substring(0, 28));
                    Save();
                }
                source.SetResult(user);
            });
        }

        public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential)
        {
            FirebaseLoop.Use();
            return FirebaseLoop.Later<FirebaseUser>(source =>
                source.SetException(new FirebaseException("sign-in service not available")));
        }

        public void SignOut()
        {
            Load();
            user = null;
            Save();
        }

        public void Dispose()
        {
            Instances.Remove(app);
        }

        internal static void Forget()
        {
            Instances.Clear();
            user = null;
            loaded = false;
        }

        private static void Load()
        {
            FirebaseLoop.Use();
            if (loaded)
            {
                return;
            }
            loaded = true;
            string file = FirebaseLoop.DataFile(FileName);
            try
            {
                string id = file != null && File.Exists(file) ? (string)JObject.Parse(File.ReadAllText(file))["userId"] : null;
                user = string.IsNullOrEmpty(id) ? null : new FirebaseUser(id);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("[Firebase] cannot read " + file + ": " + e.Message);
            }
        }

        private static void Save()
        {
            string file = FirebaseLoop.DataFile(FileName);
            if (file != null)
            {
                File.WriteAllText(file, new JObject { ["userId"] = user?.UserId }.ToString());
            }
        }
    }

    public sealed class FirebaseUser
    {
        internal FirebaseUser(string userId)
        {
            UserId = userId;
        }

        public string UserId { get; }
    }

    public sealed class Credential
    {
        internal Credential()
        {
        }
    }

    public static class FacebookAuthProvider
    {
        public static Credential GetCredential(string accessToken) => new Credential();
    }
}
