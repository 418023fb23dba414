using CalsaLio.Audio.API;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Audio.Implementation
{
    /// <summary>
    /// The sound and music switches, saved in PlayerPrefs (both on by default) and applied to the
    /// audio player as mutes.
    /// </summary>
    public class AudioSettingsModel : IAudioSettingsModel
    {
        private const string KEY_BASE = "CalsaLio.Audio.";

        [Inject] private AudioPlayerModel audioPlayer;

        private readonly BoolPP sfxEnabledPP = new BoolPP(KEY_BASE + "sfxEnabled", true);
        private readonly BoolPP musicEnabledPP = new BoolPP(KEY_BASE + "musicEnabled", true);

        public bool SfxEnabled { get; private set; }
        public bool MusicEnabled { get; private set; }

        /// <summary>
        /// Reads the saved switches and applies them; calling it again drops any unsaved change.
        /// </summary>
        public void Init()
        {
            SwitchSfx(sfxEnabledPP, false);
            SwitchMusic(musicEnabledPP, false);
        }

        public void SwitchSfx(bool mode, bool save = true)
        {
            SfxEnabled = mode;
            if (save)
            {
                sfxEnabledPP.Value = mode;
            }

            audioPlayer.SetSfxMuted(!mode);
        }

        public void SwitchMusic(bool mode, bool save = true)
        {
            MusicEnabled = mode;
            if (save)
            {
                musicEnabledPP.Value = mode;
            }

            audioPlayer.SetMusicMuted(!mode);
        }
    }
}
