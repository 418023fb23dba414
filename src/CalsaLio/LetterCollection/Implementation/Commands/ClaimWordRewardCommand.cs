/*
 * Run for OnWordClaimedSignal, it asks the letters bonus model to collect its item reward.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class ClaimWordRewardCommand : HCommand
    {
        [Inject]
        private ILettersBonusModel lettersRewardModel;

        public ClaimWordRewardCommand()
        {

        }

        public override void Execute()
        {
            lettersRewardModel.CollectItem();
        }
    }
}
