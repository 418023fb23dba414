/*
 * On click, dispatches the button's placement and preset result as a completed ad from the editor
 * provider, on the same completion signal that FullscreenAdsModel uses.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.EditorAds
{
    public class EditorAdButtonMediator : HButtonMediator<EditorAdButton>
    {
        [Inject] private OnAdCompleteSignal onAdComplete;

        protected override void OnClick()
        {
            // Placement is set by EditorAdView.Show; before any show it holds the enum default.
            AdResultData data = new AdResultData(View.Placement, View.Result, EditorFullscreenAdsService.EDITOR_PROVIDER_ID);
            onAdComplete.Dispatch(data);
        }
    }
}
