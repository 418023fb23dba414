using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when a level ends.
    /// </summary>
    public class EndLevelSignal : HSignal
    {
    }
}
