using CalsaLio.Strange;

namespace CalsaLio.Config
{
    /// <summary>
    /// Dispatched by the config service after configs changed (remote values, ApplyJson or a
    /// reset); listeners read the configs they need again.
    /// </summary>
    public class OnConfigChangeSignal : HSignal
    {
    }
}
