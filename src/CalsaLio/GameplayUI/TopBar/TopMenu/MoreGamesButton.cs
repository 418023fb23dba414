/*
 * Empty GameplayUIButton subtype that gives the more-games button its own type.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
	public class MoreGamesButton : GameplayUIButton
	{
	}
}
