/*
 * Debug trigger settings: an on/off flag and a PinAlignment screen position.
 */
namespace SRDebugger.Services
{
    public interface IDebugTriggerService
    {
        bool IsEnabled { get; set; }
        PinAlignment Position { get; set; }
    }
}
