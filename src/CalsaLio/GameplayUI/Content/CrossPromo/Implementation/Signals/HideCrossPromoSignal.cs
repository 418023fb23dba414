/*
 * Signal that asks the cross-promo button to hide.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals
{
  public class HideCrossPromoSignal : HSignal { }
}
