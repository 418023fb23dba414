using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched once the game scene has loaded.
    /// </summary>
    public class GameSceneLoadedSignal : HSignal
    {
    }
}
