using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Carries the new current level as an int.
    /// </summary>
    public class CurrentLevelChangeSignal : HSignal<int>
    {
    }
}
