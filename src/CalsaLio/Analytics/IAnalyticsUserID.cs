/*
 * Exposes one read-only user identifier string for analytics.
 */
namespace CalsaLio.Analytics
{
    public interface IAnalyticsUserID
    {
        string UserId { get; }
    }
}
