/*
 * Parameterless signal that LetterQuestModel dispatches after starting a new word.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    public class OnNextWordAvailableSignal : HSignal
    {
        
    }
}
