namespace SRDebugger
{
    /// <summary>
    /// Stores the debug panel version info.
    /// </summary>
    public static class VersionInfo
    {
        /// <summary>
        /// Debug panel version string.
        /// </summary>
        public const string Version = "1.8.1";
    }
}
