/*
 * Shifts a view vertically to make room for a banner: a show moves it by the reported height and a
 * hide undoes it. The last height is kept in a static field shared by all instances, so a view
 * registered while a banner is up starts at the same offset.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;

namespace CalsaLio.Ads.Implementation.Mediators
{
    internal class FittingPositionForBannerMediator : HMediator<VerticalChanger>
    {
        [Inject] private BannerShowSignal bannerShowSignal;
        [Inject] private BannerHideSignal bannerHideSignal;

        private static float currentPos;
        
        public override void OnRegister()
        {
            bannerShowSignal.AddListener(BannerShow);
            bannerHideSignal.AddListener(BannerHide);
            
            View.Change(currentPos);
        }

        private void BannerHide()
        {
            // Reset so views registered after the hide start unshifted.
            currentPos = 0f;
            View.Undo();
        }

        private void BannerShow(AdShowData adShowData, float pxHeight)
        {
            currentPos = pxHeight;
            // Undo runs before Change on each show, so the view is reverted before the new height
            // is applied.
            View.Undo();
            View.Change(pxHeight);
        }

        public override void OnRemove()
        {
            bannerShowSignal.RemoveListener(BannerShow);
            bannerHideSignal.RemoveListener(BannerHide);
        }
    }
}
