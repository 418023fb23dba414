/*
 * Keeps a banner during gameplay only if the gameplay flag is set.
 */
namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    internal class ShowBannerGameplayCommand : BaseBannerCommand
    {
        protected override bool ShouldEnable() => Config.Places.gameplayPhase;
    }
}
