/*
 * Keeps the device screen from dimming or sleeping by setting Screen.sleepTimeout.
 */
using UnityEngine;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
    public class SetSleepTimeoutCommand : HCommand
    {
        public override void Execute()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
    }
}
