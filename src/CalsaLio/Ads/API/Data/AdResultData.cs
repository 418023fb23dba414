/*
 * Immutable record of how an ad ended: the placement that ran, its AdResult and a provider string,
 * carried as the OnAdCompleteSignal payload.
 */
namespace CalsaLio.Ads.API.Data
{
    public class AdResultData
    {
        public readonly AdPlacement placement;
        public readonly AdResult result;
        public readonly string provider;

        public AdResultData(AdPlacement placement, AdResult result, string provider)
        {
            this.placement = placement;
            this.result = result;
            this.provider = provider;
        }
    }
}
