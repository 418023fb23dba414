/*
 * Result screen view. It shows the current and best scores, and either shows the collected
 * currency with a COLLECT label or hides it with an OK label; ResultWindowMediator chooses which.
 */
using CalsaLio.Windows;
using TMPro;
using UnityEngine;

namespace CalsaLio.Result.Implementation
{
    public class ResultWindow : Window
    {
        [SerializeField] 
        private TMP_Text currentScore;
        [SerializeField] 
        private TMP_Text bestScore;
        [SerializeField] 
        private TMP_Text collectedCurrency;
        [SerializeField]
        private TMP_Text collectButtonText;
        [SerializeField] 
        private GameObject currencyParent;

        public void SetupScore(int current, int best)
        {
            currentScore.text = current.ToString();
            // For example, a best of 120 renders as Best 120.
            bestScore.text = "Best " + best;
        }

       
        public void SetupCollectedCurrency(int amount)
        {
            // Re-enabling the currency block here lets a window that was first set up with
            // HideCurrency show it again.
            currencyParent.SetActive(true);
            collectedCurrency.text = amount.ToString();
            collectButtonText.text = "COLLECT";
        }

        public void HideCurrency()
        {
            currencyParent.SetActive(false);
            collectButtonText.text = "OK";
        }
    }
}
