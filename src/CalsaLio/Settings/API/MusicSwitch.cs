/*
 * Switch type bound to MusicSwitchMediator and the toggle sound mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
    public class MusicSwitch : HSwitch
    {
    }
}
