using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
    /// <summary>
    /// Switch view bound to the sound effects mediator.
    /// </summary>
    public class SfxSwitch : HSwitch
    {
        
    }
}
