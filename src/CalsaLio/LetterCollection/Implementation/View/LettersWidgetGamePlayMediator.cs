/*
 * During gameplay, keeps the letters widget hidden except for a short time after a letter is
 * collected: the widget shows, starts shining, and hides again after the configured show time. A
 * claimed word clears the widget, and game end hides it.
 */
using System.Collections;
using CalsaLio.Core.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Signals;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.View
{
    public class LettersWidgetGamePlayMediator : LettersWidgetUIMediator
    {
        [Inject] private OnWordClaimedSignal onWordClaimed;
        [Inject] private GameEndSignal onGameEnd;
        
        private LetterQuestConfig letterConfig;
        
        public override void OnRegister()
        {
            base.OnRegister();
            Hide();
        }

        protected override void AddListeners()
        {
            // The config is read here, so DelayedHide relies on AddListeners having run before any
            // letter is collected.
            letterConfig = configService.GetConfig<LetterQuestConfig>();
            
            onWordClaimed.AddListener(OnWordClaimedHandler);
            onLetterCollected.AddListener(OnLetterCollectedHandler);
            onGameEnd.AddListener(Hide);
        }

        protected override void RemoveListeners()
        {
            onWordClaimed.RemoveListener(OnWordClaimedHandler);
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
            onGameEnd.RemoveListener(Hide);
        }

        protected override void OnLetterCollectedHandler(char c)
        {
            base.OnLetterCollectedHandler(c);
            Show();
            // Stopping the earlier coroutines restarts the hide delay, so with a 3 s show time,
            // letters collected 1 s apart keep the widget up until 3 s after the last one; any
            // other coroutine on this mediator is stopped too.
            StopAllCoroutines();
            StartCoroutine(DelayedHide());
            View.EnableShining(true);
        }

        private void OnWordClaimedHandler(string word)
        {
            View.Clear();
        }

        private IEnumerator DelayedHide()
        {
            yield return new WaitForSeconds(letterConfig.GameplayWidgetShowTime);
            View.EnableShining(false);
            Hide();
        }

        private void Hide()
        {
            View.gameObject.SetActive(false);
        }

        private void Show()
        {
            View.gameObject.SetActive(true);
        }
    }
}
