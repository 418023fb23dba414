using System;

namespace SRDebugger.Services
{
    /// <summary>
    /// Loads, shows and switches tabs of the debug panel.
    /// </summary>
    public interface IDebugPanelService
    {
        /// <summary>
        /// Is the debug panel loaded.
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// Gets or sets if the debug panel is currently visible.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets the tab that is currently open. Can be null if no tab is open.
        /// </summary>
        DefaultTabs? ActiveTab { get; }

        /// <summary>
        /// Invoked when the panel is hidden or shown.
        /// </summary>
        event Action<IDebugPanelService, bool> VisibilityChanged; 

        /// <summary>
        /// Closes the debug panel, and unloads all the controls.
        /// </summary>
        void Unload();

        /// <summary>
        /// Opens the debug panel to a specific tab.
        /// </summary>
        /// <param name="tab">Tab to open.</param>
        void OpenTab(DefaultTabs tab);
    }
}
