using CalsaLio.Windows;

namespace CalsaLio.ClearData.API
{
    /// <summary>
    /// Asks the player to confirm clearing the data.
    /// </summary>
    public class ClearDataWindow : Window
    {
    }
}
