/*
 * Window fade modes of none, fade or full; None is the default.
 */
namespace CalsaLio.Windows
{
    public enum WindowFadeMode
    {
        None,
        Fade,
        Full
    }
}
