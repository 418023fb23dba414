/*
 * Time spent counter that can be read as a long, updated and saved, or reset.
 */
namespace CalsaLio.Statistics.API
{
    public interface ITimeSpentStatistics
    {
        long GetTime();

        void UpdateAndSave();

        void ResetCounting();
    }
}
