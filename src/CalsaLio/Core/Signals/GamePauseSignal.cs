using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when gameplay is paused.
    /// </summary>
    public class GamePauseSignal : HSignal
    {
    }
}
