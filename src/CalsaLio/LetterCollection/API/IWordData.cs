/*
 * Current word state: timer, loading progress, collected letters string, claim availability and
 * timer boosts. TryClaimWord and SkipWordTime act on the word, and Refresh updates it.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface IWordData
    {
        int TimeUntil { get; }
        float LoadingProgress { get;}
        string CurrentWord { get; }
        bool IsClaimAvailable { get; }
        bool IsTimerBoostEnabled { get; }

        string CollectedString { get; set; }

        int TimerBoostCount { get; }
        
        bool IsWordActive { get; }
        
        void SkipWordTime();

        bool TryClaimWord();

        void Refresh();
    }
}
