/*
 * Letters window that hands its widget, timer, fill image and header to a mediator. It switches
 * the reward display between an item icon and a currency amount, and shows the letters or timer
 * container according to State. Both setting State and showing the window refresh the containers,
 * so they match the state whether it is set before or after the window opens.
 */
using CalsaLio.Utils.UI;
using CalsaLio.Windows;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.LetterCollection.API.View
{
    public class LettersWindow : Window
    {
        [SerializeField]
        private LettersWidget lettersCache;
        [SerializeField]
        private TimerField timerCache;
        [SerializeField]
        private TMP_Text headerTextCache;
        [SerializeField]
        private Image rewardImageCache;
        [SerializeField]
        private GameObject currencyReward;
        [SerializeField]
        private Image fillImageCache;
        [SerializeField]
        private TMP_Text currencyRewardAmountText;
        [SerializeField]
        private GameObject timerContainer;
        [SerializeField]
        private GameObject lettersContainer;
        [SerializeField]
        private GameObject exitButton;

        private LettersWindowState stateCache;

        public LettersWindow() { }

        /// <summary>
        /// Setting the state refreshes the containers at once.
        /// </summary>
        public LettersWindowState State
        {
            get => stateCache;
            set
            {
                stateCache = value;
                RefreshContainers();
            }
        }

        public TimerField Timer => timerCache;
        public LettersWidget LettersWidget => lettersCache;
        public Image FillImage => fillImageCache;
        public TMP_Text HeaderText => headerTextCache;

        public void EnableCloseButton(bool isEnabled)
        {
            exitButton.SetActive(isEnabled);
        }

        /// <summary>
        /// Shows only the item icon and hides the currency display.
        /// </summary>
        public void ShowItemReward(Sprite itemIcon)
        {
            rewardImageCache.sprite = itemIcon;
            rewardImageCache.gameObject.SetActive(true);
            currencyReward.SetActive(false);
        }

        /// <summary>
        /// Shows only the currency amount and hides the item icon.
        /// </summary>
        public void ShowCurrencyReward(int currencyAmount)
        {
            currencyRewardAmountText.text = currencyAmount.ToString();
            rewardImageCache.gameObject.SetActive(false);
            currencyReward.SetActive(true);
        }

        protected override void OnShow()
        {
            base.OnShow();
            RefreshContainers();
        }

        private void RefreshContainers()
        {
            // Null checks let a layout leave out either container. Each container is active only
            // for its own state value.
            if (lettersContainer != null)
                lettersContainer.SetActive(State == LettersWindowState.Letters);

            if (timerContainer != null)
                timerContainer.SetActive(State == LettersWindowState.Timer);
        }

    }
}
