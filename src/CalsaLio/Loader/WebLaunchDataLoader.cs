/*
 * Loads the launch config. It takes the first LaunchDataConfig found in Resources, and in the
 * editor it works on a copy. When that config reports it is remote, it downloads JSON over WWW and
 * applies it onto the config. Download and parse errors are logged rather than thrown, so Load
 * always completes.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Loader
{
    public class WebLaunchDataLoader
    {
        private const string URL = "https://storage.example/launch/LaunchData.json?alt=media";

        public LaunchDataConfig launchDataConfig;

        public IEnumerator Load()
        {
            // First throws an InvalidOperationException when Resources holds no LaunchDataConfig.
            var resourceLaunchData = Resources.LoadAll<LaunchDataConfig>(string.Empty).First();
            if (Application.isEditor)
            {
                // In the editor, changes to a ScriptableObject asset persist on disk, so the
                // downloaded values go onto an instance.
                launchDataConfig = UnityEngine.Object.Instantiate(resourceLaunchData);
            }
            else
            {
                launchDataConfig = resourceLaunchData;
            }

            if (launchDataConfig.IsRemote)
            {
                yield return Download();
            }
        }

        private IEnumerator Download()
        {

            using (var www = new WWW(URL))
            {
                // Yielding the WWW object suspends until the request finishes.
                yield return www;

                if (www.error != null)
                {
                    Debug.LogErrorFormat("LaunchData download error: {0}", www.error);
                }
                else
                {
                    try
                    {
                        launchDataConfig.ApplyJson(www.text);
                    }
                    catch (Exception exc)
                    {
                        // The raw text is logged with the exception to show what failed to parse.
                        Debug.LogErrorFormat("LaunchData parse error: \n{0}\nJson: {1}", exc, www.text);
                    }
                }
            }
        }
    }
}
