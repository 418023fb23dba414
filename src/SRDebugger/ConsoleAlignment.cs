/*
 * Docked console position, top or bottom; Top is the default value.
 */
namespace SRDebugger
{
    public enum ConsoleAlignment
    {
        Top,
        Bottom,
    }
}
