/*
 * Per-game statistics: a write-only end time and gameplay flag, a readable duration and soft
 * currency value, Reset, and currency recording.
 */
namespace CalsaLio.Statistics.API
{
    public interface IGameplayStatistics
    {
        int SoftCurrency { get; }
        float LastGameEndTime { set; }
        float LastGameDuration { get; }

        bool IsInGameplay { set; }

        void Reset();
        
        void TryRecordGameplaySoftCurrency(int value);
    }
}
