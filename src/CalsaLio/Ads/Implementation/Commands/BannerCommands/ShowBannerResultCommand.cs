/*
 * Keeps a banner in the result phase only if the result flag is set. ShowBannerAfterCurrencyAd
 * reuses this rule.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    internal class ShowBannerResultCommand : BaseBannerCommand
    {
        protected override bool ShouldEnable() => Config.Places.resultPhase;
    }
}
