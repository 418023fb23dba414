using System;

namespace CalsaLio.Ads.API.Data
{
    /// <summary>
    /// One bit per rewarded placement; 0 selects none.
    /// </summary>
    [Flags]
    public enum RewardedAdsMask
    {
        Continue = 1 << 0,
        Currency = 1 << 1,
        Custom = 1 << 2,
        FreeLetter = 1 << 3,
        SpeedUpWordTimer = 1 << 4,
        AdItem = 1 << 5
    }
}
