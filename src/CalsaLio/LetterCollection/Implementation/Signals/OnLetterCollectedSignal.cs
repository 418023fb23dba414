/*
 * Signal carrying the letter just collected, dispatched by LetterQuestModel.CollectLetter.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    public class OnLetterCollectedSignal : HSignal<char>
    {
        
    }
}
