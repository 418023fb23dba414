/*
 * Attaches CurrencyBonusWindowMediator to each CurrencyBonusWindow view when the view registers.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class BindCurrencyBonusWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<CurrencyBonusWindow>().ToMediator<CurrencyBonusWindowMediator>();
		}
	}
}
