/*
 * Adds a developer action that claims a letter from the letter quest straight away.
 */
using UnityEngine;
using CalsaLio.LetterCollection.API;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddFreeLetterAction : DevActionCommand
    {
        #region Fields

        [Inject] ILetterQuestModel letterQuestModel;

        #endregion

        #region Methods

        protected override void AddCommand()
        {
            AddCustomAction("Claim Free Letter", ForceClaimFreeLetter);
        }

        private void ForceClaimFreeLetter()
        {
            // The letter is collected only when TryGetLetter succeeds, and both calls pass true;
            // otherwise the action does nothing.
            if (letterQuestModel.TryGetLetter(out var letter, true))
            {
                letterQuestModel.CollectLetter(letter, true);
            }
        }

        #endregion
    }
}
