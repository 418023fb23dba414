/*
 * Tracks the client's Firebase Realtime Database connection state and builds leaderboard
 * references. Once Start is called, ConnectionMonitor listens to the special .info/connected
 * location and caches the last value reported. DB.Leaderboard builds paths under Leaderboards,
 * then the game key, then the user id.
 */
using Firebase;
using Firebase.Database;
using UnityEngine;
using CalsaLio.Firebase;
using CalsaLio.Utils;

namespace CalsaLio.Database
{
    public static class ConnectionMonitor
    {
        /// <summary>
        /// Stays false until the first ValueChanged event arrives.
        /// </summary>
        private static bool isConnected;

        public static bool IsConnected => isConnected;

        public static void Start()
        {
            var reference = HFirebaseDatabase.Instance.GetReference(".info/connected");
            reference.ValueChanged += OnValueChanged;
        }

        private static void OnValueChanged(object sender,
            ValueChangedEventArgs args)
        {
            // Firebase reports .info/connected as a boolean, so the snapshot value is cast
            // directly.
            isConnected = (bool)args.Snapshot.Value;
            
            Debug.LogFormat("[ConnectionMonitor] Status: {0}.",
                isConnected ? "online" : "offline");
        }
    }

    public static class DB
    {
        #region Properties

        /// <summary>
        /// Read on every access, so each call returns the root reference of the current
        /// HFirebaseDatabase.Instance.
        /// </summary>
        public static DatabaseReference Root => HFirebaseDatabase.Instance.RootReference;

        #endregion

        #region Submodules

        public static class Leaderboard
        {
            #region Properties

            private const string LEADERBOARDS = "Leaderboards";

            public const string SCORE = "Score";
            public const string NICKNAME = "Nickname";
            public const string AVATAR = "Avatar";

            #endregion

            #region Methods

            private static DatabaseReference Self()
            {
                // Each game's entries sit under its own key from GameName.FromBundleID; a score,
                // for example, lives at Leaderboards, then that key, then the uid, then Score.
                return Root.Child(LEADERBOARDS)
                    .Child(GameName.FromBundleID);
            }

            private static DatabaseReference User(string uid)
            {
                return Self().Child(uid);
            }

            public static DatabaseReference Score(string uid)
            {
                return User(uid).Child(SCORE);
            }

            public static DatabaseReference Nickname(string uid)
            {
                return User(uid).Child(NICKNAME);
            }

            public static DatabaseReference Avatar(string uid)
            {
                return User(uid).Child(AVATAR);
            }

            public static Query TopPlayers(int entriesCount)
            {
                // Firebase orders ascending by Score, so LimitToLast(10) yields the ten highest
                // scores, lowest first.
                return Self().OrderByChild(SCORE)
                    .LimitToLast(entriesCount);
            }

            #endregion
        }

        #endregion
    }
}
