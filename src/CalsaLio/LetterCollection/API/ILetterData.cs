/*
 * Letter availability state: free letter count, timer, index and gameplay count, with checks for
 * getting or collecting a letter and a Refresh.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface ILetterData
    {
        bool IsFreeLetterAvailable { get; }
        int FreeLettersCount { get; set; }
        int TimeUntil { get; set; }
        int Index { get; set; }
        int LettersCountDuringGameplay { get; set; }

        bool IsGetAvailable(bool force);
        bool IsCollectionAvailable(char letter);
        
        void Refresh();
    }
}
