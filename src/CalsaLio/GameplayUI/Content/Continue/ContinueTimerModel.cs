/*
 * Runs the continue countdown as a coroutine and resolves it into continuing or ending the game.
 * Init must run first to load the duration from ContinueAdConfig. TryStartTimer then starts the
 * loop, which dispatches progress every frame and, on reaching zero, disables continuing and
 * dispatches OnComplete. StopTimer pauses without losing progress, Continue and Skip close the
 * countdown and dispatch the game signals, and Reset restores a fresh, startable state.
 */
using System.Collections;
using CalsaLio.Ads.API.Data;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.GameplayUI.Content.Continue
{
    [UsedImplicitly]
    public class ContinueTimerModel : IContinueTimerModel
    {
        [Inject]
        public OnContinueStartSignal OnStart { get; private set; }
        [Inject] 
        public OnContinueUpdateSignal OnUpdate { get; private set; }
        [Inject]
        public OnContinueCompleteSignal OnComplete { get; private set; }

        [Inject] private IConfigService config;
        [Inject] private GameContinueSignal gameContinue;
        [Inject] private GameEndSignal gameEnd;

        private Coroutine timerCoroutine;
        private bool isContinueEnabled;
        private ContinueProgress continueProgress;
        public bool IsOn { get; private set; }
        
        public void Init()
        {
            continueProgress = new ContinueProgress(config.GetConfig<ContinueAdConfig>().ButtonVisibleTime);
            Reset();
        }

        public bool TryStartTimer()
        {
            // Refuses while a countdown is running, or after continuing has been disabled until
            // Reset.
            if (timerCoroutine != null || !isContinueEnabled)
            {
                return false;
            }
            IsOn = true;
            timerCoroutine = CoroutineManager.StartCoroutine(TimerCor());
            OnStart.Dispatch();
            return true;
        }

        private IEnumerator TimerCor()
        {
            while (continueProgress.TimeLeft > 0)
            {
                // Progress is dispatched before the frame's time is added, so listeners first see
                // 0 elapsed; because it is a struct, each dispatch carries a copy.
                OnUpdate.Dispatch(continueProgress);
                yield return null;
                continueProgress.UpdateTimePassed();
            }
            // A final update with CountdownPercent at 0 follows the loop so views reach empty.
            OnUpdate.Dispatch(continueProgress);
            Finish();
            OnComplete.Dispatch();
        }

        public void StopTimer()
        {
            if (timerCoroutine != null)
            {
                CoroutineManager.StopCoroutine(timerCoroutine);
                timerCoroutine = null;
            }
        }

        public void Continue()
        {
            Finish();
            gameContinue.Dispatch();
        }

        public void Skip()
        {
            Finish();
            gameEnd.Dispatch();
        }

        private void Finish()
        {
            StopTimer();
            DisableContinue();
        }

        public void Reset()
        {
            StopTimer();
            continueProgress.Reset();
            isContinueEnabled = true;
            IsOn = false;
        }

        private void DisableContinue()
        {
            IsOn = false;
            isContinueEnabled = false;
        }
    }
}
