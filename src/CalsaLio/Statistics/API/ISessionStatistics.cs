/*
 * Per-session statistics: games played, deaths and levels count, and current stage, plus ad
 * statistics based on deaths and levels and on time.
 */
using CalsaLio.Statistics.Implementation;

namespace CalsaLio.Statistics.API
{
    public interface ISessionStatistics
    {
        int GamesPlayed { get; set; }
        int DeathsAndLevelsCount { get; set; }
        AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics { get; }
        AdsTimeStatistics AdsTimeStatistics { get; }
        int CurrentStage { get; set; }
    }
}
