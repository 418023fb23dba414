/*
 * Registers the cross-promo pieces in the gameplay UI context. Any config change re-runs
 * CrossPromoConfigUpdatedCommand. The show and hide signals are shared singletons. One
 * CrossPromoModel instance serves both its read and its setup interface. The button and its
 * visibility component get their mediators.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Commands;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View;
using CalsaLio.GameplayUI.Utils;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.ContextBinding
{
  public class BindCrossPromo : HBindCommand
  {
    public override void Execute()
    {
      commandBinder.Bind<OnConfigChangeSignal>().To<CrossPromoConfigUpdatedCommand>();
      
      injectionBinder.Bind<ShowCrossPromoSignal>().ToSingleton();
      injectionBinder.Bind<HideCrossPromoSignal>().ToSingleton();

      // Both interfaces resolve to the same singleton, so the setup done by commands is what the
      // mediator reads.
      injectionBinder.Bind<ICrossPromo>().Bind<ICrossPromoSetup>().To<CrossPromoModel>().ToSingleton();

      mediationBinder.BindView<CrossPromoButton>().ToMediator<CrossPromoButtonMediator>();
      mediationBinder.BindView<CrossPromoButtonVisibility>().ToMediator<GameplayUIVisibilityMediator>();
    }
  }
}
