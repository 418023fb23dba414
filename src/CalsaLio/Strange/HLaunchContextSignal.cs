/*
 * Signal that HContext binds as singleton and dispatches after base Launch.
 */
namespace CalsaLio.Strange
{
    public class HLaunchContextSignal : HSignal
    {
    }
}
