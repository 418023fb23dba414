namespace CalsaLio.Ads.API.Data
{
    /// <summary>
    /// How a fullscreen ad ended; only Finished earns a reward.
    /// </summary>
    public enum AdResult
    {
        Failed,
        Skipped,
        Finished
    }
}
