/*
 * Callback that reports the new visibility state as a bool.
 */
namespace SRDebugger
{
    public delegate void VisibilityChangedDelegate(bool isVisible);
}
