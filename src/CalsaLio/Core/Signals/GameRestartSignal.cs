using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when the player restarts a run.
    /// </summary>
    public class GameRestartSignal : HSignal
    {
    }
}
