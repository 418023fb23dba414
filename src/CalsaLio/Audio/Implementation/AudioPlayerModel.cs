using System.Collections.Generic;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Audio.Implementation
{
    /// <summary>
    /// Plays sounds on two AudioSources of its own, one for sound effects and one for looping
    /// music, kept on an object that survives scene loads. The settings model mutes each of them.
    /// </summary>
    public class AudioPlayerModel : IAudioPlayerModel
    {
        [Inject] private IConfigService configService;

        private AudioSource sfxSource;
        private AudioSource musicSource;
        private bool sfxMuted;
        private bool musicMuted;

        /// <summary>
        /// Types already reported as missing a clip, so the warning comes once per type.
        /// </summary>
        private readonly HashSet<SfxType> missingClips = new HashSet<SfxType>();

        /// <summary>
        /// While muted, sound effects are not played; the source is still returned.
        /// </summary>
        public AudioSource PlaySfx(AudioClip clip)
        {
            EnsureSources();
            if (!sfxMuted && clip != null)
            {
                // One-shots overlap on the one source, as quick taps do.
                sfxSource.PlayOneShot(clip);
            }

            return sfxSource;
        }

        public AudioSource PlaySfx(SfxType sfxType)
        {
            var config = configService.GetConfig<AudioConfig>();
            var clip = config != null ? config.GetClip(sfxType) : null;
            if (clip == null && missingClips.Add(sfxType))
            {
                Debug.LogWarningFormat("[Audio] No clip for sfx {0} in AudioConfig", sfxType);
            }

            return PlaySfx(clip);
        }

        /// <summary>
        /// Replaces the current music and loops it. While music is off it plays muted, so switching
        /// music on makes it heard at once.
        /// </summary>
        public AudioSource PlayMusic(AudioClip clip)
        {
            EnsureSources();
            musicSource.clip = clip;
            musicSource.loop = true;
            musicSource.mute = musicMuted;
            musicSource.Play();
            return musicSource;
        }

        public void SetSfxMuted(bool muted)
        {
            sfxMuted = muted;
            if (sfxSource != null)
            {
                sfxSource.mute = muted;
            }
        }

        public void SetMusicMuted(bool muted)
        {
            musicMuted = muted;
            if (musicSource != null)
            {
                musicSource.mute = muted;
            }
        }

        /// <summary>
        /// Creates the sources on first use, and again if their object was destroyed.
        /// </summary>
        private void EnsureSources()
        {
            if (sfxSource != null && musicSource != null)
            {
                return;
            }

            var holder = new GameObject("AudioPlayer");
            Object.DontDestroyOnLoad(holder);
            sfxSource = holder.AddComponent<AudioSource>();
            sfxSource.mute = sfxMuted;
            musicSource = holder.AddComponent<AudioSource>();
            musicSource.loop = true;
            musicSource.mute = musicMuted;
        }
    }
}
