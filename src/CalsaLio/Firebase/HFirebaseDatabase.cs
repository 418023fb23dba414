/*
 * Gets the FirebaseDatabase for HFirebaseApp's app on first access and caches it. Reset drops the
 * cached reference without disposing it, so the next access fetches it again from the current app.
 */
using UnityEngine;
using Firebase.Database;

namespace CalsaLio.Firebase
{
    public static class HFirebaseDatabase
    {
        private static FirebaseDatabase instance;
        
        public static FirebaseDatabase Instance
        {
            get
            {
                return instance ?? (instance = FirebaseDatabase.GetInstance(HFirebaseApp.Instance));
            }
        }

        public static void Reset()
        {
            if (instance == null)
            {
                Debug.LogFormat("[FirebaseDatabase] Instance is null.");
                return;
            }
            
            instance = null;
        }
    }
}
