using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when a run ends for good.
    /// </summary>
    public class GameEndSignal : HSignal
    {
    }
}
