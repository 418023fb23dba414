/*
 * Command wrapper that starts ConnectionMonitor from CoreContext's post-bindings sequence.
 */
using CalsaLio.Strange;

namespace CalsaLio.Database
{
    public class StartConnectionMonitorCommand : HCommand
    {
        public override void Execute()
        {
            ConnectionMonitor.Start();
        }
    }
}
