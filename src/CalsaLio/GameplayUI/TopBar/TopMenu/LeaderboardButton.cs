/*
 * Top-bar leaderboard button, bound to its mediator in BindTopBarCommand.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
  public class LeaderboardButton : GameplayUIButton { }
}
