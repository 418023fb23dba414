/*
 * Remote config contract: Init, try applying remote values to a config, and an OnChanged callback.
 */
using UnityEngine.Events;

namespace CalsaLio.Config
{
    public interface IRemoteConfigService
    {
        UnityAction OnChanged { get; set; }

        void Init();

        void TryApplyRemote(AbstractConfig config);
    }
}
