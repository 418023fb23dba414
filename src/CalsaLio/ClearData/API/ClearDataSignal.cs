using CalsaLio.Strange;

namespace CalsaLio.ClearData.API
{
    /// <summary>
    /// Clears the player's data: the saved data, the analytics ids and, in debug builds, the dev console.
    /// </summary>
    public class ClearDataSignal : HSignal
    {
    }
}
