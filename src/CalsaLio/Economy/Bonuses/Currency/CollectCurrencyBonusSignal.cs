/*
 * A signal whose int payload is the soft currency amount of a collected currency bonus.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
	public class CollectCurrencyBonusSignal : HSignal<int>
	{
	}
}
