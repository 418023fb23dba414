/*
 * Makes the currency bonus model broadcast its current readiness through its status signal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class RefreshCurrencyBonusStatusCommad : HCommand
	{
		[Inject] private ICurrencyBonusModel currencyBonus;

		public override void Execute()
		{
			currencyBonus.RefreshStatus();
		}
	}
}
