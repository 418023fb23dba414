using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when the player continues a run after a loss.
    /// </summary>
    public class GameContinueSignal : HSignal
    {
    }
}
