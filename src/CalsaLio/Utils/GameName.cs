using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Short game names taken from bundle ids: the part after the last dot, so
    /// "com.calsalio.choochoo" gives "choochoo".
    /// </summary>
    public static class GameName
    {
        /// <summary>
        /// The running game's name, from Application.identifier.
        /// </summary>
        public static string FromBundleID => BundleIdToGameName(Application.identifier);

        /// <summary>
        /// A null or empty id gives an empty name; an id without dots is returned whole.
        /// </summary>
        public static string BundleIdToGameName(string bundleId)
        {
            if (string.IsNullOrEmpty(bundleId))
            {
                return string.Empty;
            }

            return bundleId.Substring(bundleId.LastIndexOf('.') + 1);
        }
    }
}
