/*
 * Loads the currency bonus config into the model; until this runs, IsReady is false and
 * ConfigAmount is 0.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class InitCurrencyBonusCommand : HCommand
	{
		// FIELDS

		[Inject] private ICurrencyBonusModel currencyBonus;

		// METHODS

		public override void Execute()
		{
			currencyBonus.Init();
		}
	}
}
