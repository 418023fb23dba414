using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched on every death, before any continue is offered.
    /// </summary>
    public class GameLostSignal : HSignal
    {
    }
}
