/*
 * Window type for the leaderboard screen, adding nothing to the base Window.
 */
using CalsaLio.Windows;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardWindow : Window
    {
        public LeaderboardWindow()
        {

        }
    }
}
