/*
 * Turns GameplayUIVisibility Show and Hide calls into the cross-promo show and hide signals that
 * the button mediator handles.
 */
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals;
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View
{
  public class CrossPromoButtonVisibility : GameplayUIVisibility
  {
    [Inject]
    private ShowCrossPromoSignal showCrossPromoSignal;

    [Inject]
    private HideCrossPromoSignal hideCrossPromoSignal;

    public override void Show() => showCrossPromoSignal.Dispatch();
    public override void Hide() => hideCrossPromoSignal.Dispatch();
  }
}
