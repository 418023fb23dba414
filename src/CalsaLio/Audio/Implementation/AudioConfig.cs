using System;
using System.Collections.Generic;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Audio.Implementation
{
    /// <summary>
    /// The clip of each interface sound.
    /// </summary>
    [CreateAssetMenu(fileName = "AudioConfig", menuName = "CalsaLio/Audio/AudioConfig")]
    public class AudioConfig : AbstractConfig
    {
        [SerializeField] private List<SfxClip> sfxClips = new List<SfxClip>();

        /// <summary>
        /// The first clip listed for the type, or null when the type has none.
        /// </summary>
        public AudioClip GetClip(SfxType type)
        {
            foreach (var sfxClip in sfxClips)
            {
                if (sfxClip.type == type)
                {
                    return sfxClip.clip;
                }
            }

            return null;
        }

        [Serializable]
        public class SfxClip
        {
            public SfxType type;
            public AudioClip clip;
        }
    }
}
