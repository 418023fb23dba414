/*
 * Reports whether a gameplay UI element's feature is switched on. For five element types it asks
 * the owning model or config.
 */
using CalsaLio.Ads.Configs;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Economy;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.LetterCollection.API;
using JetBrains.Annotations;

namespace CalsaLio.Onboarding.Implementation.Models
{
    [UsedImplicitly]
    public class UIFeatureEnabledModel
    {
        [Inject] private IConfigService configService { get; set; }
        [Inject] private ILetterQuestModel letterQuestModel { get; set; }
        [Inject] private IChallengesModel challengesModel { get; set; }
        [Inject] private IEconomyModel economyModel { get; set; }

        /// <summary>
        /// Both configs are fetched on every call, so config changes apply on the next check.
        /// </summary>
        private RemoveAdsConfig RemoveAdsConfig => configService.GetConfig<RemoveAdsConfig>();
        private CrossPromoConfig CrossPromoConfig => configService.GetConfig<CrossPromoConfig>();

        public bool IsEnabled(GameplayUIElementType elementType)
        {
            // Element types not listed below count as enabled.
            var isEnabled = true;
            switch (elementType)
            {
                case GameplayUIElementType.CustomizationButton:
                    // The customization button is enabled only when customization items exist.
                    isEnabled = economyModel.HasCustomizationItems();
                    break;
                case GameplayUIElementType.LetterQuestButton:
                    isEnabled = letterQuestModel.IsEnabled;
                    break;
                case GameplayUIElementType.ChallengesButton:
                    isEnabled = challengesModel.IsEnabled;
                    break;
                case GameplayUIElementType.RemoveAdsButton:
                    isEnabled = RemoveAdsConfig.IsButtonEnabled;
                    break;
                case GameplayUIElementType.CrossPromoButton:
                    isEnabled = CrossPromoConfig.IsEnabled;
                    break;
            }
            return isEnabled;
        }
    }
}
