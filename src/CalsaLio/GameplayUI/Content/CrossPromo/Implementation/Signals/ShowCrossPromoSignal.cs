/*
 * Signal that asks the cross-promo button to show.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals
{
  public class ShowCrossPromoSignal : HSignal { }
}
