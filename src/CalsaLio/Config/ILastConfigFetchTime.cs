/*
 * Exposes one read-only string holding the last config fetch time.
 */
namespace CalsaLio.Config
{
    public interface ILastConfigFetchTime
    {
        string Value { get; }
    }
}
