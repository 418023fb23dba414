/*
 * Settable lifetime counters for games, sessions, taps (unsigned), ads shown and the current
 * level.
 */
namespace CalsaLio.Statistics.API
{
    public interface ILifetimeStatistics
    {
        int GamesPlayed { get; set; }
        int SessionsCount { get; set; }
        uint TapsCount { get; set; }
        int AdsDisplayedCount { get; set; }
        int CurrentLevel { get; set; }
    }
}
