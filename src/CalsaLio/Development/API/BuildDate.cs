/*
 * Reads the build date string stored in a Resources asset named BuildDate.
 */
using UnityEngine;

namespace CalsaLio.Development.API
{
    public class BuildDate : ScriptableObject
    {
        public string buildDate;

        public static string TryGetBuildDate()
        {
            var bd = Resources.Load<BuildDate>(nameof(BuildDate));

            if (bd != null)
            {
                var date = bd.buildDate;
                // The string is read out before the asset is unloaded, and that read value is what
                // gets returned.
                Resources.UnloadAsset(bd);
                return date;
            }
            return string.Empty;
        }
    }
}
