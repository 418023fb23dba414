/*
 * Claim button that passes active and inactive state changes to a serialized states button. It
 * also exposes a second button reference, ButtonToReplace, for its mediator to use.
 */
using CalsaLio.Strange;
using CalsaLio.Utils.UI;
using UnityEngine;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
    public class ClaimRewardButton : HButton
    {
        [SerializeField]
        private StatesButton statesButton;
        [SerializeField]
        private HButton buttonToReplace;

        public HButton ButtonToReplace => buttonToReplace;

        public void SetActiveState() => statesButton.SetActiveState();
        public void SetInactiveState() => statesButton.SetInactiveState();
    }
}
