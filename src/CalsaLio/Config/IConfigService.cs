/*
 * Provides typed configs by type or by ID, plus a change signal and a reset.
 */
namespace CalsaLio.Config
{
    public interface IConfigService
    {
        OnConfigChangeSignal OnChanged { get; }

        void Init();

        T GetConfig<T>() where T : AbstractConfig;

        T GetConfig<T>(string configID) where T : AbstractConfig;

        void ResetConfigs();
    }
}
