/*
 * Colors a button's border image from its state, using the same three-way grouping as the
 * background: owned, normal or premium.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemBorder : MonoBehaviour
    {
        /// <summary>
        /// This is the color target. It must be assigned, because every listed state writes to it.
        /// </summary>
        [SerializeField] private Image image;
        [SerializeField] private Color ownedColor;
        [SerializeField] private Color normalColor;
        [SerializeField] private Color premiumColor;

        public void SetState(CustomizationButtonState state)
        {
            switch (state)
            {
                // Selected and Owned cannot be told apart by the border alone.
                case CustomizationButtonState.Selected:
                case CustomizationButtonState.Owned:
                    image.color = ownedColor;
                    break;
                case CustomizationButtonState.RetentionBonus:
                case CustomizationButtonState.LetterQuest:
                case CustomizationButtonState.Blocked:
                case CustomizationButtonState.ToBuyForSoftCurrency:
                case CustomizationButtonState.Ad:
                    image.color = normalColor;
                    break;
                case CustomizationButtonState.ToBuyForRealCurrency:
                    image.color = premiumColor;
                    break;
                // Unlisted state values throw ArgumentOutOfRangeException instead of keeping the
                // previous color.
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }
    }
}
