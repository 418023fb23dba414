/*
 * Immutable pair of placement and provider string, used as the payload for the ad show, ad click
 * and banner click signals.
 */
namespace CalsaLio.Ads.API.Data
{
    public class AdShowData
    {
        public readonly AdPlacement placement;
        public readonly string provider;

        public AdShowData(AdPlacement placement, string provider)
        {
            this.placement = placement;
            this.provider = provider;
        }
    }
}
