/*
 * Runs for every completed ad and grants a free letter only when that ad was the free-letter
 * placement and it finished. The model must also yield a letter with force set. The command then
 * raises the free-letter count, collects the letter and dispatches OnFreeLetterExecutedSignal.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class OnFreeLetterAdCommand : HCommand
    {
        [Inject]
        private AdResultData resultData;
        [Inject]
        private ILetterQuestModel lettersModel;
        [Inject]
        private OnFreeLetterExecutedSignal onFreeLetter;

        public OnFreeLetterAdCommand()
        {
            
        }

        public override void Execute()
        {
            // The && evaluates left to right, so TryGetLetter runs only for a finished free-letter
            // ad.
            if (resultData.placement == AdPlacement.FreeLetter && resultData.result == AdResult.Finished
                && lettersModel.TryGetLetter(out var letter, force:true))
            {
                lettersModel.LetterData.FreeLettersCount++;
                lettersModel.CollectLetter(letter, true);

                onFreeLetter.Dispatch();
            }
        }
    }
}
