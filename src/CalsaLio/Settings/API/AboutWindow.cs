/*
 * Window type for the about screen, opened by AboutButtonMediator.
 */
using CalsaLio.Windows;

namespace CalsaLio.Settings.API
{
    public class AboutWindow : Window
    {
    }
}
