/*
 * Callback invoked when an action finishes, reporting success as a bool.
 */
namespace SRDebugger
{
    public delegate void ActionCompleteCallback(bool success);
}
