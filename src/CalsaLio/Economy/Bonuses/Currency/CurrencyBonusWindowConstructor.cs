using CalsaLio.Windows.Factory;

namespace CalsaLio.Economy.Bonuses.Currency
{
	/// <summary>
	/// Fills a CurrencyBonusWindow with the collected amount.
	/// </summary>
	public class CurrencyBonusWindowConstructor : IWindowConstructor<CurrencyBonusWindow>
	{
		private readonly int amount;

		public CurrencyBonusWindowConstructor(int amount)
		{
			this.amount = amount;
		}

		public void Construct(CurrencyBonusWindow window)
		{
			window.SetAmount(amount);
		}
	}
}
