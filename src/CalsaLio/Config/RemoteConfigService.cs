// Stand-in for the remote config backend: the server that serves remote config values cannot be
// reached here, so there are no remote values. TryApplyRemote changes nothing and OnChanged is never
// raised; configs keep the values of their assets.
using UnityEngine.Events;

namespace CalsaLio.Config
{
    /// <summary>
    /// Remote config service without a backend: every config keeps its local values.
    /// </summary>
    public class RemoteConfigService : IRemoteConfigService
    {
        public UnityAction OnChanged { get; set; }

        public void Init()
        {
        }

        public void TryApplyRemote(AbstractConfig config)
        {
        }
    }
}
