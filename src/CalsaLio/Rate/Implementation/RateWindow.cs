/*
 * Window type for the rate prompt, created by ShowRateWindowCommand.
 */
using CalsaLio.Windows;

namespace CalsaLio.Rate.Implementation
{
    public class RateWindow : Window
    {
    }
}
