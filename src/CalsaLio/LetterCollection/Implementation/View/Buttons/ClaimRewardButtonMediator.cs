/*
 * Drives the claim-reward button, which shares its place with another button: when that button
 * shows, this one hides, and when it hides, this one re-evaluates its state. Clicking claims the
 * current word. Collected letters, new words and Start all trigger the same re-check.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.Signals;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons
{
    public class ClaimRewardButtonMediator : LettersWindowButtonMediator<ClaimRewardButton>
    {
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private OnLetterCollectedSignal onLetterCollected;

        public override void OnRegister()
        {
            base.OnRegister();
            View.ButtonToReplace.OnShow += Hide;
            View.ButtonToReplace.OnHide += TryShow;
            onLetterCollected.AddListener(OnLetterCollectedHandler);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
            if (View)
            {
                View.ButtonToReplace.OnShow -= Hide;
                View.ButtonToReplace.OnHide -= TryShow;
            }
        }

        protected override void OnClick()
        {
            lettersModel.ClaimWord();
        }

        protected override void TryShow()
        {
            // There are three outcomes: a claimable word shows the button in its active state;
            // otherwise the button hides if the replaced button is visible, and if that button is
            // not visible, this one shows in its inactive state.
            if (lettersModel.WordData.IsClaimAvailable)
            {
                View.Show(0, false);
                View.SetActiveState();
            }
            else if (View.ButtonToReplace.isActiveAndEnabled)
            {
                View.Hide(false);
            }
            else
            {
                View.Show(0, false);
                View.SetInactiveState();
            }
        }
        
        private void OnLetterCollectedHandler(char c)
        {
            TryShow();
        }
    }
}
