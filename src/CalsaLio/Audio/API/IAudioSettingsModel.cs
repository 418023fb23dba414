/*
 * Sfx and music on/off settings: each Switch method sets a flag and saves it by default, and the
 * getters read the current state.
 */
namespace CalsaLio.Audio.API
{
    public interface IAudioSettingsModel
    {
        void Init();
        
        void SwitchSfx(bool mode, bool save = true);
        void SwitchMusic(bool mode, bool save = true);
        
        bool SfxEnabled { get; }
        bool MusicEnabled { get; }
    }
}
