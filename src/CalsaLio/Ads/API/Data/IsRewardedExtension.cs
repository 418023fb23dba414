/*
 * Extension methods that classify an AdPlacement as rewarded, interstitial or banner, and map each
 * rewarded placement to its RewardedAdsMask flag. The three checks are separate switches, so any
 * placement a switch does not list returns false from it. UpdateLastAdTimeCommand and
 * UpdateLastAdDeathCommand use the rewarded and interstitial checks to decide which statistic to
 * stamp.
 */
using JetBrains.Annotations;

namespace CalsaLio.Ads.API.Data
{
    public static class IsRewardedExtension
    {
        /// <summary>
        /// Six placements count as rewarded, and they are the same six that GetRewardedAdsMask maps
        /// to flags.
        /// </summary>
        [PublicAPI]
        public static bool IsRewarded(this AdPlacement placement)
        {
            switch (placement)
            {
                case AdPlacement.Continue:
                case AdPlacement.Currency:
                case AdPlacement.Custom:
                case AdPlacement.FreeLetter:
                case AdPlacement.SpeedUpWordTimer:
                case AdPlacement.AdItem:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only Restart counts as interstitial.
        /// </summary>
        [PublicAPI]
        public static bool IsInterstitial(this AdPlacement placement)
        {
            switch (placement)
            {
                case AdPlacement.Restart:
                    return true;
            }

            return false;
        }

        [PublicAPI]
        public static bool IsBanner(this AdPlacement placement)
        {
            switch (placement)
            {
                case AdPlacement.Banner:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the single flag for a rewarded placement.
        /// </summary>
        [PublicAPI]
        public static RewardedAdsMask GetRewardedAdsMask(this AdPlacement placement)
        {
            switch (placement)
            {
                case AdPlacement.Continue:
                    return RewardedAdsMask.Continue;
                case AdPlacement.Currency:
                    return RewardedAdsMask.Currency;
                case AdPlacement.Custom:
                    return RewardedAdsMask.Custom;
                case AdPlacement.FreeLetter:
                    return RewardedAdsMask.FreeLetter;
                case AdPlacement.SpeedUpWordTimer:
                    return RewardedAdsMask.SpeedUpWordTimer;
                case AdPlacement.AdItem:
                    return RewardedAdsMask.AdItem;
            }

            // Non-rewarded placements get the enum's zero value, which sets no flag, so masking a
            // config's flag set with it never finds a match.
            return default(RewardedAdsMask);
        }
    }

}
