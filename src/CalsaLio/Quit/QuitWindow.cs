/*
 * Window type with no members of its own, used as the quit window type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Quit
{
    public class QuitWindow : Window
    {

    }
}
