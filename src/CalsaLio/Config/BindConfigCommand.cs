using CalsaLio.Strange;

namespace CalsaLio.Config
{
    /// <summary>
    /// Binds the config services and the change signal CrossContext, so every context reads the
    /// same configs and hears the same changes.
    /// </summary>
    public class BindConfigCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnConfigChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ILastConfigFetchTime>().To<LastConfigFetchTime>().ToSingleton().CrossContext();
            injectionBinder.Bind<IConfigService>().To<ConfigService>().ToSingleton().CrossContext();
        }
    }
}
