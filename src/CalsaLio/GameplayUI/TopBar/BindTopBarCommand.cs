/*
 * Binds the top bar view and its buttons to mediators. Each button also gets a click-sound
 * mediator.
 */
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.GameplayUI.TopBar
{
  public class BindTopBarCommand : HBindCommand
  {
    public override void Execute()
    {
      mediationBinder.BindView<TopBarView>().ToMediator<TopBarMediator>();
      mediationBinder.BindView<PauseButton>().ToMediator<PauseButtonMediator>().ToMediator<HButtonSoundMediator>();
      mediationBinder.BindView<SettingsButton>().ToMediator<SettingsButtonMediator>().ToMediator<HButtonSoundMediator>();
      mediationBinder.BindView<LeaderboardButton>().ToMediator<LeaderboardButtonMediator>().ToMediator<HButtonSoundMediator>();
      mediationBinder.BindView<MoreGamesButton>().ToMediator<MoreGamesButtonMediator>().ToMediator<HButtonSoundMediator>();
    }
  }
}
