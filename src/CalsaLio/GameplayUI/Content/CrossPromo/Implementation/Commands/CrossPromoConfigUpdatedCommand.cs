/*
 * Re-applies CrossPromoConfig on each config change. Because a game is already chosen by then,
 * each run advances to the next game.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Commands
{
  public class CrossPromoConfigUpdatedCommand : HCommand
  {
    [Inject]
    private ICrossPromoSetup crossPromoSetup;

    [Inject]
    private IConfigService configService;

    public override void Execute()
    {
      crossPromoSetup.Setup(configService.GetConfig<CrossPromoConfig>());
    }
  }
}
