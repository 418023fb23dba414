/*
 * Plays sound effects by clip or by SfxType, and music by clip, returning the AudioSource used.
 */
using UnityEngine;

namespace CalsaLio.Audio.API
{
    public interface IAudioPlayerModel
    {
        AudioSource PlaySfx(AudioClip clip);
        AudioSource PlaySfx(SfxType sfxType);
        AudioSource PlayMusic(AudioClip clip);
    }
}
