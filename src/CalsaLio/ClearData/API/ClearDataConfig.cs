using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.ClearData.API
{
    /// <summary>
    /// Whether players may clear their data, and the endpoint that deletes it on the server.
    /// </summary>
    public class ClearDataConfig : AbstractConfig
    {
        [SerializeField] private bool isAvailable;
        [SerializeField] private EndPointConfig endPoint;

        public bool IsAvailable => isAvailable;
        public EndPointConfig EndPoint => endPoint;
    }
}
