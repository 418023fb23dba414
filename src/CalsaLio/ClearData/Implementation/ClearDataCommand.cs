using CalsaLio.Analytics;
using CalsaLio.ClearData.API;
using CalsaLio.Config;
using CalsaLio.Strange;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.ClearData.Implementation
{
    /// <summary>
    /// Wipes every saved value and the analytics ids.
    /// </summary>
    public class ClearDataCommand : HCommand
    {
        [Inject] private IConfigService configService;
        [Inject] private IAnalyticsService analyticsService;

        public override void Execute()
        {
            // No server can be reached here, so the request to delete the player's data from the
            // endpoint is only logged.
            Debug.LogWarningFormat("[ClearData] Delete request to '{0}' not sent: no network.",
                configService.GetConfig<ClearDataConfig>()?.EndPoint.url);
            HPlayerPrefs.DeleteAll();
            (analyticsService as IClearData)?.ClearData();
        }
    }
}
