/*
 * Mediates the main letters button. It shows how many letters of the current word have been
 * collected, updates the word countdown every frame, and opens the letters window on click when
 * the quest is enabled. The count is refreshed on register, on re-enable, and whenever a letter is
 * collected, a new word starts or the letter bonus is collected.
 */
using System;
using CalsaLio.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons
{
    public class LettersButtonMediator : HButtonMediator<LettersButton>
    {
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private WindowFactory windowFactory;
        
        [Inject] private OnLetterCollectedSignal onLetterCollected;
        [Inject] private OnLettersBonusCollectedSignal onLettersBonusCollected;
        [Inject] private OnNextWordAvailableSignal onNextWordAvailable;
        [Inject] private OnLettersButtonClickSignal onButtonClicked;
        
        /// <summary>
        /// Set at the end of OnRegister, so OnEnable refreshes only after registration; later
        /// re-enables then update a count that may have changed while the object was inactive.
        /// </summary>
        private bool isInitialised = false;

        public override void OnRegister()
        {
            base.OnRegister();
            Refresh();
            
            onLettersBonusCollected.AddListener(OnLettersBonusCollectedHandler);
            onLetterCollected.AddListener(OnLetterCollectedHandler);
            onNextWordAvailable.AddListener(OnNextWordAvailableHandler);
            
            isInitialised = true;
        }

        private void OnEnable()
        {
            if (isInitialised)
            {
                Refresh();
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            onLettersBonusCollected.RemoveListener(OnLettersBonusCollectedHandler);
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
            onNextWordAvailable.RemoveListener(OnNextWordAvailableHandler);
        }

        protected override void OnClick()
        {
            // With the quest disabled, the click has no effect and the click signal is not sent.
            if(!lettersModel.IsEnabled)
            {
                return;
            }
            
            // The click signal is dispatched before the window is created and shown.
            onButtonClicked.Dispatch();
            var lettersWindow = windowFactory.CreateWindow<LettersWindow>();
            lettersWindow.Show(0);
        }

        private void OnLetterCollectedHandler(char letter)
        {
            UpdateText();
        }

        private void OnNextWordAvailableHandler()
        {
            UpdateText();
        }

        private void OnLettersBonusCollectedHandler(IBonusData data)
        {
            Refresh();
        }

        private void UpdateText()
        {
            // The collected-info part is shown only while a word is active.
            View.EnableCollectedInfo(lettersModel.WordData != null && lettersModel.WordData.IsWordActive);
            // Each count falls back to 0 when WordData or its string is null, so no word shows 0
            // of 0, while "CAT" with "CA" collected shows 2 of 3.
            int collectedLettersCount = lettersModel.WordData != null && lettersModel.WordData.CollectedString != null
                ? lettersModel.WordData.CollectedString.Length
                : 0;
            int letterCount = lettersModel.WordData != null && lettersModel.WordData.CurrentWord != null
                ? lettersModel.WordData.CurrentWord.Length
                : 0;
            View.SetCollectedLetters(collectedLettersCount,
                letterCount);
        }

        private void Refresh()
        {
            UpdateText();
        }

        private void Update()
        {
            // Runs every frame but writes the timer only while it is active and WordData exists;
            // TimeUntil is read as seconds, so 90 displays as 1:30.
            if (View.WordTimer.isActiveAndEnabled && lettersModel.WordData != null)
            {
                View.WordTimer.SetTime(TimeSpan.FromSeconds(lettersModel.WordData.TimeUntil));
            }
        }
    }
}
