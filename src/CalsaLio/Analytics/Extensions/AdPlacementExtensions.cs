/*
 * Maps an ad placement to its analytics label: Currency becomes rewarded, AdItem becomes preset,
 * and any other placement becomes its enum name in lower case.
 */
using CalsaLio.Ads.API.Data;

namespace CalsaLio.Analytics.Extensions {
    public static class AdPlacementExtensions {
        public static string ToAnalytics(this AdPlacement placement) {
            switch (placement) {
                case AdPlacement.Currency:
                    return "rewarded";
                case AdPlacement.AdItem:
                    return "preset";
            }

            return placement.ToString().ToLower();
        }
    }
}
