/*
 * Drives the letter quest window by rebuilding its whole display from the word data. This happens
 * when the window is shown, and again when a letter bonus is collected or a new word becomes
 * available. If the quest is disabled, the window is hidden instead. An active word puts the
 * window in its Letters state and any other case in its Timer state, and a signal matching the
 * state is dispatched. The reward area shows either a currency amount or an item icon. Collecting
 * a letter only refreshes the header and close button, while Update feeds the visible timer the
 * remaining seconds and the fill progress every frame.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;
using System;
using UnityEngine;
using ILettersBonusModel = CalsaLio.LetterCollection.API.ILettersBonusModel;

namespace CalsaLio.LetterCollection.Implementation.View
{
    public class LettersWindowMediator : HMediator<LettersWindow>
    {
        private const string NEXT_WORD_HEADER = "Next word in";
        private const string COLLECT_TO_UNLOCK = "Collect to unlock";
        private const string WORD_COMPLETE = "Word complete!";

        [Inject] private ILetterQuestModel lettersModel { get; set; }
        [Inject] private ILettersBonusModel lettersBonusModel { get; set; }
        [Inject] private OnLettersBonusCollectedSignal onLetterBonusCollected { get; set; }
        [Inject] private OnNextWordAvailableSignal onNextWordAvailable { get; set; }
        [Inject] private OnLettersContainerShowSignal onLettersContainerShow { get; set; }
        [Inject] private OnLettersTimerShowSignal onLettersTimerShow { get; set; }
        [Inject] private OnLetterCollectedSignal onLetterCollected { get; set; }
        [Inject] private IWindowModel windowModel { get; set; }

        /// <summary>
        /// Read through the model on every access rather than cached.
        /// </summary>
        private IWordData WordData => lettersModel.WordData;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnWindowShow += OnWindowShowHandler;
            onLetterBonusCollected.AddListener(OnLetterBonusCollectedHandler);
            onNextWordAvailable.AddListener(OnNextWordHandler);
            onLetterCollected.AddListener(OnLetterCollectedHandler);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnWindowShow -= OnWindowShowHandler;
            onLetterBonusCollected.RemoveListener(OnLetterBonusCollectedHandler);
            onNextWordAvailable.RemoveListener(OnNextWordHandler);
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
        }

        private void OnWindowShowHandler()
        {
            // When the quest is disabled, the window is closed through the window model and
            // nothing else runs.
            if (!lettersModel.IsEnabled)
            {
                Hide();
                return;
            }
            View.LettersWidget.ShowWord(WordData.CollectedString, WordData.CurrentWord.Length);
            // IsWordActive is true only while the current word is non-empty. After a claim the
            // word is cleared, so the window switches to Timer.
            View.State = WordData.IsWordActive ? LettersWindowState.Letters : LettersWindowState.Timer;
            SetupReward();
            if (View.State == LettersWindowState.Letters)
            {
                onLettersContainerShow.Dispatch();
            }
            else
            {
                onLettersTimerShow.Dispatch();
            }
            // Called last because the header text depends on the State set above.
            RefreshHeader();
        }

        private void SetupReward()
        {
            // The bonus ID is compared with the currency bonus ID, and any other ID is shown as an
            // item icon.
            bool isCurrencyReward = lettersBonusModel.GetBonusData().ID.Equals(SoftCurrencyBonusData.CURRENCY_BONUS_ID);
            if (isCurrencyReward)
            {
                View.ShowCurrencyReward(lettersBonusModel.GetBonusData().Amount);
            }
            else
            {
                View.ShowItemReward(lettersBonusModel.GetCurrentIcon());
            }
        }

        private void Hide()
        {
            windowModel.Hide(View);
        }

        private void OnLetterBonusCollectedHandler(IBonusData bonusData)
        {
            // A collected bonus reruns the full show logic, so the state, reward and header are
            // rebuilt.
            OnWindowShowHandler();
        }
        
        private void OnNextWordHandler()
        {
            OnWindowShowHandler();
        }

        private void OnLetterCollectedHandler(char letter)
        {
            RefreshHeader();
        }

        /// <summary>
        /// In Timer state the header reads "Next word in". In Letters state it reads "Word
        /// complete!" once the claim is available and "Collect to unlock" before that. For a
        /// five-letter word with five letters collected, the header says "Word complete!" and the
        /// close button is disabled.
        /// </summary>
        private void RefreshHeader()
        {
            if (View.State == LettersWindowState.Timer)
            {
                View.HeaderText.text = NEXT_WORD_HEADER;
            }

            if (View.State == LettersWindowState.Letters)
            {
                View.HeaderText.text = WordData.IsClaimAvailable ? WORD_COMPLETE : COLLECT_TO_UNLOCK;
            }
            // The close button is disabled while a claim is available, whatever the state.
            View.EnableCloseButton(!WordData.IsClaimAvailable);
        }

        private void Update()
        {
            // Runs every frame but only acts while the timer is active and enabled. TimeUntil is
            // read as seconds and is already clamped at zero.
            if (View.Timer.isActiveAndEnabled && WordData != null)
            {
                View.Timer.SetTime(TimeSpan.FromSeconds(WordData.TimeUntil));
                View.FillImage.fillAmount = WordData.LoadingProgress;
            }
        }
    }
}
