/*
 * Opens the currency bonus window for the amount injected from the triggering signal's payload,
 * building the window through the factory with a constructor object.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class ShowCurrencyBonusWindowCommand : HCommand
	{
		[Inject] private int           amount;
		[Inject] private WindowFactory windowFactory;

		public override void Execute()
		{
			var windowConstructor = new CurrencyBonusWindowConstructor(amount);
			windowFactory.CreateWindow<CurrencyBonusWindow, CurrencyBonusWindowConstructor>(windowConstructor)
			             .Show();
		}
	}
}
