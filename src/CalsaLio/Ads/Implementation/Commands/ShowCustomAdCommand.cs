/*
 * Shows a Custom-placement fullscreen ad and reports to the dispatched callback whether it was
 * rewarded. The completion listener is attached before the show is attempted. If the show starts,
 * the command stays retained until a Custom completion arrives.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Commands
{
    public class ShowCustomAdCommand : HCommand
    {
        [Inject] private UnityAction<bool> customAction;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;


        public override void Execute()
        {
            fullscreenAdsModel.OnAdComplete.AddListener(OnAdComplete);
            // If the ad cannot start, Clean removes the listener and the callback is never called.
            bool isSuccess = fullscreenAdsModel.TryShowAd(AdPlacement.Custom);

            if (isSuccess)
            {
                Retain();
            }
            else
            {
                Clean();
            }
        }

        private void OnAdComplete(AdResultData resultData)
        {
            // Completions for other placements are ignored, and the command stays retained.
            if (resultData.placement == AdPlacement.Custom)
            {
                // Only Finished counts as rewarded, and every other result dispatches false.
                bool isRewarded = resultData.result == AdResult.Finished;
                customAction.Dispatch(isRewarded);
                // Clean drops the callback and the listener before Release frees the command.
                Clean();

                Release();
            }
        }

        private void Clean()
        {
            customAction = null;
            fullscreenAdsModel.OnAdComplete.RemoveListener(OnAdComplete);
        }
    }
}
