/*
 * Adds a developer action that skips the waiting time before the letter quest's next word.
 */
using CalsaLio.LetterCollection.API;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddSpeedUpNewWordAction : DevActionCommand
    {
        #region Fields

        [Inject] ILetterQuestModel letterQuestModel;

        #endregion

        #region Methods

        protected override void AddCommand()
        {
            AddCustomAction("Speed Up New Word", SpeedUpNewWord);
        }

        private void SpeedUpNewWord()
        {
            // Each tap acts on the current WordData and calls its SkipWordTime.
            letterQuestModel.WordData.SkipWordTime();
        }

        #endregion
    }
}
