/*
 * Adds an analytics mediator to the existing CrossPromoButton binding, so BindCrossPromo has to
 * run first.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI.Content.CrossPromo.ContextBinding
{
  public class BindCrossPromoAnalytics : HBindCommand
  {
    public override void Execute()
    {
      mediationBinder.GetMediationBinding<CrossPromoButton>().ToMediator<CrossPromoAnalyticsMediator>();
    }
  }
}
