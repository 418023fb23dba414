/*
 * Remembers in a persisted flag whether the player has rated the game, and opens the platform's
 * store page. OpenRatingPage builds the link for the current platform and refuses to open an empty
 * one.
 */
using CalsaLio.Config;
using CalsaLio.Rate.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Rate.Implementation
{
    [UsedImplicitly]
    public class RaterModel : IRaterModel
    {
        private const string ANDROID_LINK_TEMPLATE = "https://play.google.com/store/apps/details?id={0}";
        private const string IOS_LINK_TEMPLATE = "https://itunes.apple.com/us/app/id{0}";

        [Inject] private IConfigService configService;

        /// <summary>
        /// This flag persists across sessions under this key. UpVoteButtonMediator sets it, and
        /// ShowRateWindowCommand stops offering the window once it is true.
        /// </summary>
        private readonly BoolPP isRated = new BoolPP("CalsaLio.GameplayUI.Rater.isRated");

        public bool IsRated
        {
            get => isRated;
            set => isRated.Value = value;
        }

        public void OpenRatingPage()
        {
            string link = BuildLink();
            // BuildLink returns an empty string only on platforms other than Android and iPhone,
            // so this branch logs and returns on those platforms.
            if (string.IsNullOrEmpty(link))
            {
                Debug.LogErrorFormat("[RaterModel] Link is null or empty! Please check Templates or AppIndentificationConfig");
                return;
            }

            Application.OpenURL(link);
        }

        private string BuildLink()
        {
            // Android fills the template with the application identifier, while iPhone takes the
            // store id from AppIdentificationConfig.
            if (ApplicationUtil.Platform == RuntimePlatform.Android)
                return string.Format(ANDROID_LINK_TEMPLATE, Application.identifier);

            if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
                return string.Format(IOS_LINK_TEMPLATE, configService.GetConfig<AppIdentificationConfig>().IOSAppId);

            return string.Empty;
        }
    }
}
