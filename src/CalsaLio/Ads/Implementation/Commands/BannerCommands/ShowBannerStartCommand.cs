/*
 * Keeps a banner at start and on context launch only if the start flag is set.
 */
namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    internal class ShowBannerStartCommand : BaseBannerCommand
    {
        protected override bool ShouldEnable() => Config.Places.startPhase;
    }
}
