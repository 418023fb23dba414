/*
 * A signal carrying whether the currency bonus is ready; CurrencyBonusMediator refreshes the
 * button when it fires.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
	public class OnCurrencyBonusStatusSignal : HSignal<bool>
	{
	}
}
