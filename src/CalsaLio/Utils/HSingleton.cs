using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// One scene-independent instance per type: the first use of Instance finds the existing one or
    /// creates it on a new GameObject that DontDestroyOnLoad keeps across scene loads.
    /// </summary>
    public abstract class HSingleton<T> : MonoBehaviour where T : HSingleton<T>
    {
        private static T instance;

        /// <summary>
        /// Set when the application quits; from then on Instance must not be used, or it would
        /// create a new object while everything is being torn down.
        /// </summary>
        protected static bool isQuitting;

        public static T Instance
        {
            get
            {
                // Unity's null check: a destroyed instance counts as missing and is replaced.
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        var holder = new GameObject(typeof(T).Name);
                        // AddComponent runs Awake, which already registers the new component.
                        instance = holder.AddComponent<T>();
                    }

                    DontDestroyOnLoad(instance.gameObject);
                }

                return instance;
            }
        }

        /// <summary>
        /// A second copy placed in a scene removes itself, so only one instance stays alive.
        /// </summary>
        protected virtual void Awake()
        {
            if (instance == null)
            {
                instance = (T) this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }

        protected virtual void OnApplicationQuit()
        {
            isQuitting = true;
        }
    }
}
