/*
 * Runs for every completed ad. When the quest is enabled and a speed-up ad finished, it skips word
 * timer time and dispatches OnSpeedItUpExecutedSignal.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class OnSpeedItUpAdCommand : HCommand
    {
        [Inject]
        private AdResultData resultData;
        [Inject]
        private ILetterQuestModel lettersModel;
        [Inject]
        private OnSpeedItUpExecutedSignal onSpeedItUpExecuted;

        public OnSpeedItUpAdCommand()
        {

        }

        public override void Execute()
        {
            if (lettersModel.IsEnabled && resultData.placement == AdPlacement.SpeedUpWordTimer 
                && resultData.result == AdResult.Finished)
            {
                lettersModel.WordData.SkipWordTime();
                onSpeedItUpExecuted.Dispatch();
            }
        }
    }
}
