using CalsaLio.Audio.API;
using CalsaLio.Audio.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    /// <summary>
    /// Binds the audio player and settings models CrossContext. The player is also bound under its
    /// own type, for the settings model that mutes it.
    /// </summary>
    public class BindAudioCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IAudioPlayerModel>().Bind<AudioPlayerModel>().To<AudioPlayerModel>().ToSingleton()
                .CrossContext();
            injectionBinder.Bind<IAudioSettingsModel>().To<AudioSettingsModel>().ToSingleton().CrossContext();
        }
    }
}
