/*
 * Stores the player's nickname and avatar index in player prefs and dispatches a signal on each
 * write so views update. Init fills in a random config nickname and a random avatar only for keys
 * that were never saved.
 */
using CalsaLio.Config;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Profile
{
    [UsedImplicitly]
    public class ProfileModel : IProfileModel
    {
        [Inject]
        private IConfigService config;

        [Inject]
        private AvatarsFactory avatarsFactory;

        private const string NICKNAME_KEY = "CalsaLio.Profile.Nickname";
        private const string AVATAR_KEY = "CalsaLio.Profile.Avatar";

        [Inject]
        public NicknameChangedSignal OnNickname { get; private set; }

        [Inject]
        public AvatarChangedSignal OnAvatar { get; private set; }

        public string Nickname
        {
            get => HPlayerPrefs.GetString(NICKNAME_KEY);
            set
            {
                // Blank input keeps the currently saved nickname, but that value is still written
                // back and the signal still fires.
                string validatedNickname = GetValidatedNickname(value);

                HPlayerPrefs.SetString(NICKNAME_KEY, validatedNickname);

                OnNickname.Dispatch(validatedNickname);
            }
        }

        public int Avatar
        {
            get => HPlayerPrefs.GetInt(AVATAR_KEY);
            set
            {
                HPlayerPrefs.SetInt(AVATAR_KEY, value);

                // Listeners such as the avatar buttons and the current-avatar image update from
                // this dispatch.
                OnAvatar.Dispatch(value);
            }
        }

        public void Init()
        {
            Debug.Log("[Profile] Initializing...");

            if (!HPlayerPrefs.HasKey(NICKNAME_KEY))
            {
                Nickname = config.GetConfig<NicknamesConfig>().GetRandomNickname();
            }

            if (!HPlayerPrefs.HasKey(AVATAR_KEY))
            {
                // The int Random.Range excludes the max, so with 5 sprites the avatar is 0 to 4.
                // With zero sprites, Unity returns the min, so the avatar is 0.
                Avatar = Random.Range(0, avatarsFactory.AvatarsCount);
            }
        }

        private string GetValidatedNickname(string value)
        {
            string trimmed = value.Trim();

            // For example, "  Ann  " becomes "Ann", while "   " returns the nickname already
            // stored.
            return string.IsNullOrEmpty(trimmed) ? Nickname : trimmed;
        }
    }
}
