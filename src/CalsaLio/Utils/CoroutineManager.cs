using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Class for static access to MonoBehaviour.StartCoroutine.
    /// </summary>
    public class CoroutineManager : HSingleton<CoroutineManager>
    {
        private void OnDestroy()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Starts a routine.
        /// </summary>
        /// <param name="routine">The routine to start.</param>
        /// <returns>The coroutine instance.</returns>
        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            // While the application is quitting this returns null and starts nothing, so callers
            // must accept a null coroutine.
            return isQuitting
                ? null
                : ((MonoBehaviour) Instance).StartCoroutine(routine);
        }

        /// <summary>
        /// Stops the provided coroutine.
        /// </summary>
        /// <param name="routine">The coroutine to stop.</param>
        public static void StopCoroutine(Coroutine routine)
        {
            // Skipped during quit so stopping does not touch the singleton instance.
            if (isQuitting)
                return;

            ((MonoBehaviour) Instance).StopCoroutine(routine);
        }

        /// <summary>
        /// Stops all coroutines being run.
        /// </summary>
        public static void StopAllCoroutines()
        {
            ((MonoBehaviour) Instance).StopAllCoroutines();
        }
    }
}
