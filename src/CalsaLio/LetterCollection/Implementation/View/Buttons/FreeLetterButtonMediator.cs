/*
 * Shows the free-letter button only while the free-letter ad is ready, the model still allows ad
 * letters, and rewarded ads for that placement should be shown; clicking requests that ad.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.Signals;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons
{
    public class FreeLetterButtonMediator : LettersWindowButtonMediator<FreeLetterButton>
    {
        [Inject] private OnLetterCollectedSignal onLetterCollected;
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private IAdsEnabledModel adsEnabledModel;

        public override void OnRegister()
        {
            base.OnRegister();
            onLetterCollected.AddListener(OnLetterCollectedHandler);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
        }

        protected override void OnClick()
        {
            if (fullscreenAdsModel.IsAdReady(AdPlacement.FreeLetter))
            {
                fullscreenAdsModel.TryShowAd(AdPlacement.FreeLetter);
            }
            // Visibility is re-checked right after the click; this method only requests the ad and
            // gives no letter itself.
            TryShow();
        }

        protected override void TryShow()
        {
            if (fullscreenAdsModel.IsAdReady(AdPlacement.FreeLetter) && lettersModel.LetterData.IsFreeLetterAvailable && adsEnabledModel.ShouldShowRewardedPlacement(AdPlacement.FreeLetter))
            {
                View.Show(0, true);
            }
            else
            {
                View.Hide(false);
            }
        }
        
        /// <summary>
        /// Completing the word makes IsFreeLetterAvailable false, so every collected letter
        /// re-checks whether the button should stay visible.
        /// </summary>
        private void OnLetterCollectedHandler(char letter)
        {
            TryShow();
        }
    }
}
