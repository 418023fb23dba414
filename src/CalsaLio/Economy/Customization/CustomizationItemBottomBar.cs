/*
 * Shows the lower strip of a customization button: a status sprite, a soft currency price, a real
 * currency price or an ads counter, depending on state. SetState decides which single element is
 * visible. The price and count setters only write text, so they can run before or after a state
 * change without affecting visibility.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemBottomBar : MonoBehaviour
    {
        [SerializeField] private Image stateImage;
        [SerializeField] private Sprite retentionBonuSprite;
        [SerializeField] private Sprite letterBonusSprite;
        [SerializeField] private Sprite blockedItemSprite;
        [SerializeField] private GameObject softCurrencyPriceGroup;
        [SerializeField] private GameObject adsGroup;
        [SerializeField] private TMP_Text softCurrencyPriceField;
        [SerializeField] private TMP_Text realCurrencyPriceField;
        [SerializeField] private TMP_Text adsCountField;

        public void SetState(CustomizationButtonState state)
        {
            // Every element is hidden first, so switching state never leaves the previous state's
            // element showing. At most one is re-enabled below.
            stateImage.gameObject.SetActive(false);
            softCurrencyPriceGroup.SetActive(false);
            realCurrencyPriceField.gameObject.SetActive(false);
            adsGroup.SetActive(false);
            
            switch (state)
            {
                case CustomizationButtonState.Selected:
                case CustomizationButtonState.Owned:
                    //just empty
                    break;
                case CustomizationButtonState.RetentionBonus:
                    EnableStateImage(retentionBonuSprite);
                    break;
                case CustomizationButtonState.LetterQuest:
                    EnableStateImage(letterBonusSprite);
                    break;
                case CustomizationButtonState.Blocked:
                    EnableStateImage(blockedItemSprite);
                    break;
                case CustomizationButtonState.Ad:
                    adsGroup.SetActive(true);
                    break;
                case CustomizationButtonState.ToBuyForSoftCurrency:
                    softCurrencyPriceGroup.SetActive(true);
                    break;
                case CustomizationButtonState.ToBuyForRealCurrency:
                    realCurrencyPriceField.gameObject.SetActive(true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        /// <summary>
        /// Shared by the three sprite-based states, which differ only in the sprite they place on
        /// the single status image.
        /// </summary>
        private void EnableStateImage(Sprite sprite)
        {
            stateImage.gameObject.SetActive(true);
            stateImage.sprite = sprite;
        }

        public void SetSoftCurrencyPrice(int price)
        {
            softCurrencyPriceField.text = price.ToString();
        }

        /// <summary>
        /// Shows the string exactly as given. Formatting and localization are up to the caller.
        /// </summary>
        public void SetRealCurrencyPrice(string localizedPrice)
        {
            realCurrencyPriceField.text = localizedPrice;
        }

        /// <summary>
        /// Formats as current over max. For example, current 2 and max 5 show as 2/5.
        /// </summary>
        public void SetAdsCount(int current, int max)
        {
            adsCountField.text = $"{current}/{max}";
        }


    }
}
