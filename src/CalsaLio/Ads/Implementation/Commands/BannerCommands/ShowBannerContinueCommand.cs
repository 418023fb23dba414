/*
 * Keeps a banner in the continue phase only if its config flag is set.
 */
namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    internal class ShowBannerContinueCommand : BaseBannerCommand
    {
        protected override bool ShouldEnable() => Config.Places.continueButtonPhase;
    }
}
