/*
 * Posts the analytics user id to the configured endpoint, wipes local and analytics data while the
 * request is in flight, and then quits. Retain keeps the command alive across the coroutine, and
 * Release ends it just before Application.Quit.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CalsaLio.Analytics;
using CalsaLio.ClearData.API;
using CalsaLio.Config;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.ClearData.Implementation
{
    /// <summary>
    /// Asks the endpoint to delete the player's data, wipes every saved value and the analytics
    /// ids, and quits, so the running models cannot write their state back.
    /// </summary>
    public class ClearDataCommand : HCommand
    {
        [Inject] private IConfigService configService;
        [Inject] private IAnalyticsService analyticsService;

        public override void Execute()
        {
            Retain();
            CoroutineManager.StartCoroutine(Clear());
        }

        private IEnumerator Clear()
        {
            EndPointConfig endPoint = configService.GetConfig<ClearDataConfig>().EndPoint;
            // The doubled braces are literal braces in the interpolated string, which gives a JSON
            // object with a single user_id; if the service lacks IAnalyticsUserID, no id is filled
            // in.
            string body = $"{{\"user_id\":\"{(analyticsService as IAnalyticsUserID)?.UserId}\"}}";
            var headers = new Dictionary<string, string> { { "Content-Type", "application/json" }, { "x-api-key", endPoint.xApiKey } };
            using (var www = new WWW(endPoint.url, Encoding.UTF8.GetBytes(body), headers))
            {
                // The wipe happens before the wait, so the data is gone even if the request fails;
                // a failed request is only logged, and the app quits anyway.
                HPlayerPrefs.DeleteAll();
                (analyticsService as IClearData)?.ClearData();
                yield return www;
                if (www.error != null)
                    Debug.LogErrorFormat("[ClearData] Delete request error: {0}", www.error);
            }
            Release();
            Application.Quit();
        }
    }
}
