/*
 * Adds the amount carried by the triggering signal to the player's soft currency.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class CollectCurrencyBonusCommand : HCommand
	{
		// DEPENDENCIES

		[Inject] private int            currencyAmount;
		[Inject] private IEconomyModel economy;

		// METHODS

		public override void Execute()
		{
			economy.SoftCurrency += currencyAmount;
		}
	}
}
