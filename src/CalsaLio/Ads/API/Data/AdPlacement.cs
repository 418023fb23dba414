namespace CalsaLio.Ads.API.Data
{
    /// <summary>
    /// Where in the game an ad is shown; see IsRewardedExtension for the groups.
    /// </summary>
    public enum AdPlacement
    {
        Continue,
        Currency,
        Custom,
        FreeLetter,
        SpeedUpWordTimer,
        AdItem,
        Restart,
        Banner
    }
}
