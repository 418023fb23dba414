using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    /// <summary>
    /// Silences the music while a fullscreen ad shows, without saving it as the player's choice.
    /// </summary>
    public class MuteMusicOnAdCommand : HCommand
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void Execute()
        {
            audioSettings.SwitchMusic(false, false);
        }
    }
}
