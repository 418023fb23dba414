/*
 * Requests the Restart interstitial through the base command, gated by the config's
 * IsRestartAdEnabled flag, which is read again on each execution.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Config;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Commands
{
    public class TryShowRestartAdCommand : HInterstitialAdCommand
    {
        protected override AdPlacement AdPlacement => AdPlacement.Restart;
        protected override bool AdEnabled => Config.IsRestartAdEnabled;
    }
}
