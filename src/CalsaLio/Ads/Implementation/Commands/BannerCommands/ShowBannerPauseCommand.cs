/*
 * Keeps a banner while paused only if the pause flag is set.
 */
namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    internal class ShowBannerPauseCommand : BaseBannerCommand
    {
        protected override bool ShouldEnable() => Config.Places.pausePhase;
    }
}
