/*
 * Maps a customization button state to one of three gradients on a Gradient2 effect, and toggles
 * an optional marker for the currently active item.
 */
using System;
using UnityEngine.UI.Extensions;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemBackground : MonoBehaviour
    {
        [SerializeField] private Gradient2 gradientScript;
        [SerializeField] private Gradient selectedGradient;
        [SerializeField] private Gradient normalGradient;
        [SerializeField] private Gradient premiumGradient;
        [SerializeField] private GameObject currentlyActiveSign;

        public void SetState(CustomizationButtonState state)
        {
            switch (state)
            {
                // Selected and Owned share the owned gradient. The marker below is what tells them
                // apart.
                case CustomizationButtonState.Selected:
                case CustomizationButtonState.Owned:
                    gradientScript.EffectGradient = selectedGradient;
                    break;
                // States that still need an unlock step use the normal gradient. Only the real
                // currency state gets the premium one.
                case CustomizationButtonState.RetentionBonus:
                case CustomizationButtonState.LetterQuest:
                case CustomizationButtonState.Blocked:
                case CustomizationButtonState.ToBuyForSoftCurrency:
                case CustomizationButtonState.Ad:
                    gradientScript.EffectGradient = normalGradient;
                    break;
                case CustomizationButtonState.ToBuyForRealCurrency:
                    gradientScript.EffectGradient = premiumGradient;
                    break;
                // A state added to the enum but not to this switch throws here. A new state
                // therefore needs a case in this method and in the matching ones in the border and
                // bottom bar.
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }

            // The marker reference is optional. When it is set, it shows only for Selected.
            if (currentlyActiveSign != null)
            {
                currentlyActiveSign.SetActive(state == CustomizationButtonState.Selected);
            }
        }
    }
}
