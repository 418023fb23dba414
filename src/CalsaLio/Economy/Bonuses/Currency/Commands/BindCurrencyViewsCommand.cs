/*
 * Pairs the soft currency icon and view with their mediators; BindCustomizationWindowCommand binds
 * the same two pairs.
 */
using CalsaLio.Economy.Currency;
using CalsaLio.GameplayUI.TopBar.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class BindCurrencyViewsCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<SoftCurrencyIcon>().ToMediator<SoftCurrencyIconMediator>();
			mediationBinder.BindView<SoftCurrencyView>().ToMediator<SoftCurrencyMediator>();
		}
	}
}
