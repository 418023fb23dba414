/*
 * Holds one process-wide FirebaseApp under a fixed app name. Create must run before Instance is
 * read, because HFirebaseAuth and HFirebaseDatabase build their instances from it. Reset only
 * clears the cached reference. A later Create then picks up the app already registered under that
 * name instead of making a new one.
 */
using System;
using Firebase;
using UnityEngine;

namespace CalsaLio.Firebase
{
    public static class HFirebaseApp
    {
        private const string DORRANIA_BLAST_APP = "huuugeblast";
        
        private static FirebaseApp instance;

        public static void Create(FirebaseConfig config)
        {
            // A second Create logs an error and keeps the existing instance.
            if (instance != null)
            {
                Debug.LogError("[HFirebaseApp] FirebaseApp already exists.");
                return;
            }

            try
            {
                if (FirebaseApp.GetInstance(DORRANIA_BLAST_APP) != null)
                {
                    instance = FirebaseApp.GetInstance(DORRANIA_BLAST_APP);
                }
                else
                {
                    instance = FirebaseApp.Create(config.GetFirebaseAppOptions(), DORRANIA_BLAST_APP);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown; instance stays null, so every later read
                // of Instance logs an error and returns null.
                Debug.LogErrorFormat("[HFirebaseApp] Exception caught {0}", e);
            }
        }

        public static FirebaseApp Instance
        {
            get
            {
                if (instance == null)
                {
                    Debug.LogError("[HFirebaseApp] FirebaseApp is null. It needs to be created first using HFirebaseApp.Create().");
                }

                return instance;
            }
        }

        public static void Reset()
        {
            if (instance == null)
            {
                Debug.LogError("[HFirebaseApp] FirebaseApp is null. It seems it was removed earlier than expected. Please fix.");
                return;
            }

            instance = null;
        }
    }
}
