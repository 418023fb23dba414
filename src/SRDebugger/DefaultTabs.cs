namespace SRDebugger
{
    /// <summary>
    /// Default tabs available to open with SRDebug.OpenDebugPanel.
    /// </summary>
    public enum DefaultTabs
    {
        /// <summary>
        /// System information tab.
        /// </summary>
        SystemInformation,
        
        /// <summary>
        /// Options tab.
        /// </summary>
        Options,
        
        /// <summary>
        /// Console tab.
        /// </summary>
        Console,
        
        /// <summary>
        /// Profiler tab (if enabled).
        /// </summary>
        Profiler,

        /// <summary>
        /// Bug reporter tab.
        /// </summary>
        BugReporter,
    }
}
