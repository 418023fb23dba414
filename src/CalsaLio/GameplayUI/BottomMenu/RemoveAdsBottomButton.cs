/*
 * Renders the remove-ads bottom button in one of three states: available, not available or
 * purchased. The first two differ in interactability and colors but show the same graphics set,
 * while purchased swaps everything for a single purchased image.
 */
using CalsaLio.GameplayUI.Utils;
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class RemoveAdsBottomButton : GameplayUIButton
    {
        [SerializeField] private UIColor background;
        [SerializeField] private GameObject boarder;
        [SerializeField] private GameObject shadow;
        [SerializeField] private Image purchasedImage;
        [SerializeField] private Image availableImage;
        [SerializeField] private Color activeColor;
        [SerializeField] private Color activeIconColor;
        [SerializeField] private Color inactiveColor;
        [SerializeField] private Color inactiveIconColor;
        
        public void SetStatusToAvailable()
        {
            MyButton.interactable = true;
            background.SetColor(activeColor);
            availableImage.color = activeIconColor;
            SetupAvailableGraphic(true);
        }

        public void SetStatusToNotAvailable()
        {
            MyButton.interactable = false;
            background.SetColor(inactiveColor);
            availableImage.color = inactiveIconColor;
            SetupAvailableGraphic(true);
        }

        /// <summary>
        /// Colors are left untouched here because the colored graphics are hidden in this state.
        /// </summary>
        public void SetStatusToPurchased()
        {
            MyButton.interactable = false;
            SetupAvailableGraphic(false);
        }

        /// <summary>
        /// True shows the background, border, shadow and available icon and hides the purchased
        /// image; false does the reverse, so the purchased image is always the opposite of the
        /// others.
        /// </summary>
        private void SetupAvailableGraphic(bool value)
        {
            background.gameObject.SetActive(value);
            boarder.gameObject.SetActive(value);
            shadow.gameObject.SetActive(value);
            availableImage.gameObject.SetActive(value);
            purchasedImage.gameObject.SetActive(!value);
        }
    }
}
