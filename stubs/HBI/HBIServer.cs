// Stand-in for the in-house analytics (HBI) server, which the HBI service posts each event to:
// nothing is sent anywhere; each event it would receive is printed as one line,
// "[HBI] sku user name {param=value, ...}".
using UnityEngine;

namespace HBI
{
    public static class HBIServer
    {
        public static void Receive(string sku, string userId, object analyticsEvent)
        {
            Debug.LogFormat("[HBI] {0} {1} {2}", sku, userId, analyticsEvent);
        }
    }
}
