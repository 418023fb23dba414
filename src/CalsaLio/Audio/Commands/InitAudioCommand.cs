using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    /// <summary>
    /// Applies the saved sound and music switches.
    /// </summary>
    public class InitAudioCommand : HCommand
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void Execute()
        {
            audioSettings.Init();
        }
    }
}
