using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Utility class with useful information about the application being run.
    /// </summary>
    public static class ApplicationUtil
    {
        /// <summary>
        /// Shortcut for getting the platform that the game is built for.
        /// </summary>
        public static RuntimePlatform Platform => RuntimePlatform.Android;

        /// <summary>
        /// This property tells if the game is currently running in production mode.
        /// </summary>
        public static bool IsProduction => true;
    }
}
