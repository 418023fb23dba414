using CalsaLio.Windows;

namespace CalsaLio.Settings.API
{
    /// <summary>
    /// Marker type for the settings window.
    /// </summary>
    public class SettingsWindow : Window
    {
        
    }
}
