/*
 * Adds two developer menu actions under the Ads category that create and destroy the banner
 * through IBannerAdsModel.
 */
using UnityEngine;
using CalsaLio.Ads.API.Models;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddBannerActions : DevActionCommand
    {
        #region Fields

        private const string CATEGORY_ADS = "Ads";
        [Inject] IBannerAdsModel bannerAdsModel;

        #endregion

        #region Methods

        protected override void AddCommand()
        {
            // Both actions only forward to the banner model, and the shared category string groups
            // them in the menu.
            AddCustomAction("Create Banner", CreateBanner, CATEGORY_ADS);
            AddCustomAction("Destroy Banner", DestroyBanner, CATEGORY_ADS);
        }

        private void CreateBanner()
        {
            bannerAdsModel.CreateBanner();
        }

        private void DestroyBanner()
        {
            bannerAdsModel.DestroyBanner();
        }

        #endregion
    }
}
