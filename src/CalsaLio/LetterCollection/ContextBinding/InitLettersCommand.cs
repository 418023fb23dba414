/*
 * Command that initialises the letter quest model and then the letters bonus model, both injected
 * from the singletons bound in BindLettersCommand, so it needs those bindings in place first.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class InitLettersCommand : HCommand
    {
        [Inject]
        private ILetterQuestModel lettersModel;
        [Inject]
        private ILettersBonusModel rewardModel;

        public InitLettersCommand()
        {

        }

        public override void Execute()
        {
            lettersModel.Init();
            rewardModel.Init();
        }
    }
}
