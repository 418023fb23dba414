namespace CalsaLio.Ads.Implementation.Services
{
    /// <summary>
    /// Shared contract of the ad providers.
    /// </summary>
    public interface IAdsProviderService
    {
        string ProviderID { get; }
        void SetConsent(bool consent);
    }
}
