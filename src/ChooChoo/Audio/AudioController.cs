using System;
using System.Collections.Generic;
using CalsaLio.API;
using UnityEngine;

namespace ChooChoo.Audio
{
    public enum SoundType
    {
        AwardGranted, ChooChoo, Collectible, CollectibleSuper, HighScore, Kill,
        SwitchTrackLeft, SwitchTrackRight, TrackSwitched, TrainPass
    }

    /// <summary>
    /// Scene singleton: plays the game's sounds through the toolkit, so the sound setting applies,
    /// and lends its own sources for loops.
    /// </summary>
    public class AudioController : MonoBehaviour
    {
        [Serializable]
        public class Sound
        {
            public SoundType Type;
            public AudioClip Clip;
        }

        public static AudioController Instance;

        public List<Sound> Sounds = new List<Sound>();

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// A type without a clip plays nothing; the toolkit's source is still returned.
        /// </summary>
        public AudioSource PlaySound(SoundType type)
        {
            var sound = Sounds.Find(s => s.Type == type);
            return HApi.Gameplay.PlaySfx(sound != null ? sound.Clip : null);
        }

        /// <summary>
        /// A source on this object that is not playing; one is added when all are busy.
        /// </summary>
        public AudioSource GetEmptyAudioSource()
        {
            foreach (var source in GetComponents<AudioSource>())
                if (!source.isPlaying)
                    return source;

            return gameObject.AddComponent<AudioSource>();
        }
    }
}
