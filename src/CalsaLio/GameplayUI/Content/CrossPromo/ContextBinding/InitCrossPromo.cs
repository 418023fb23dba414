/*
 * Runs after the context bindings are in place and hands the current CrossPromoConfig to the
 * model, choosing and preparing the first game.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.ContextBinding
{
  public class InitCrossPromo : HCommand
  {
    [Inject] private ICrossPromoSetup crossPromoSetup;
    [Inject] private IConfigService configService;

    public override void Execute()
    {
      var config = configService.GetConfig<CrossPromoConfig>();
      crossPromoSetup.Setup(config);
    }
  }
}
