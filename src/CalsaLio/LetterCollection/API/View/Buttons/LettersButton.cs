/*
 * Letters button that shows either a collected-letter count or a word timer.
 */
using CalsaLio.Strange;
using CalsaLio.Utils.UI;
using TMPro;
using UnityEngine;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
    public class LettersButton : HButton
    {
        [SerializeField]
        private TMP_Text collectedLettersText;
        [SerializeField]
        private TimerField wordTimer;

        public TimerField WordTimer => wordTimer;

        public void SetCollectedLetters(int collectedLettersCount, int lettersInWordCount)
        {
            // For example, 3 collected letters in a 7-letter word show "3/7".
            collectedLettersText.text = $"{collectedLettersCount}/{lettersInWordCount}";
        }

        /// <summary>
        /// Shows exactly one of the two: true shows the count and hides the timer, and false does
        /// the reverse.
        /// </summary>
        public void EnableCollectedInfo(bool isEnabled)
        {
            collectedLettersText.gameObject.SetActive(isEnabled);
            WordTimer.gameObject.SetActive(!isEnabled);
        }
    }
}
