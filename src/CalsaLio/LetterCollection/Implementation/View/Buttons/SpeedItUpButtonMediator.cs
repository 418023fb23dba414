/*
 * Shows the speed-it-up button only when the word timer can be boosted, the ad for the timer-boost
 * placement is ready, and rewarded ads for that placement should be shown; clicking requests that
 * ad.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.View.Buttons;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons
{
    public class SpeedItUpButtonMediator : LettersWindowButtonMediator<SpeedItUpButton>
    {
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private OnSpeedItUpExecutedSignal onSpeedItUpExecuted;

        public override void OnRegister()
        {
            base.OnRegister();
            // Re-checks visibility after a speed-up runs, in addition to the new-word and Start
            // checks from the base class.
            onSpeedItUpExecuted.AddListener(TryShow);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            onSpeedItUpExecuted.RemoveListener(TryShow);
        }

        protected override void OnClick()
        {
            // No visibility update follows the click itself; the button waits for the speed-up
            // signal.
            if(fullscreenAdsModel.IsAdReady(AdPlacement.SpeedUpWordTimer))
                fullscreenAdsModel.TryShowAd(AdPlacement.SpeedUpWordTimer);
        }

        protected override void TryShow()
        {
            if (lettersModel.WordData != null && lettersModel.WordData.IsTimerBoostEnabled && fullscreenAdsModel.IsAdReady(AdPlacement.SpeedUpWordTimer) && adsEnabledModel.ShouldShowRewardedPlacement(AdPlacement.SpeedUpWordTimer))
            {
                View.Show(0, true);
            }
            else
            {
                View.Hide(false);
            }
        }
    }
}
