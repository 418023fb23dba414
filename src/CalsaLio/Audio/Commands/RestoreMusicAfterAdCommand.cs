using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    /// <summary>
    /// Brings the music back after an ad as the player left it: Init reapplies the saved
    /// switches, which undoes the unsaved mute of MuteMusicOnAdCommand.
    /// </summary>
    public class RestoreMusicAfterAdCommand : HCommand
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void Execute()
        {
            audioSettings.Init();
        }
    }
}
