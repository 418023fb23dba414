/*
 * Config asset holding Firebase connection settings for two projects, sandbox and production. Each
 * entry carries the database URL, API key and project ID that FirebaseConfigExtensions turns into
 * app options.
 */
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Firebase
{
    [System.Serializable]
    public class FirebaseProjectConfig 
    {
        [UsedImplicitly]
        public string databaseURL;

        [UsedImplicitly]
        public string apiKey;

        [UsedImplicitly]
        public string projectID;
    }

    [CreateAssetMenu(
        fileName = "FirebaseConfig", 
        menuName = "CalsaLio/AppSetup/FirebaseConfig" )]
    public class FirebaseConfig : AbstractConfig
    {
        public FirebaseProjectConfig sandbox;
        public FirebaseProjectConfig production;
    }
}
