using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when a new run starts.
    /// </summary>
    public class GameStartSignal : HSignal
    {
    }
}
