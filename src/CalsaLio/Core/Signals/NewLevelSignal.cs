using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when a new level begins.
    /// </summary>
    public class NewLevelSignal : HSignal
    {
    }
}
