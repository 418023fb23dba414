/*
 * Boot coroutine that waits for the launch data to load. If GDPR is enabled, it opens the GDPR
 * scene additively. Otherwise it records GDPR consent, grants ads consent only when none was set
 * before, and loads the core scene additively.
 */
using System;
using System.Collections;
using CalsaLio.GDPR.API;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace CalsaLio.Loader
{
    public class LoadCalsaLio : MonoBehaviour
    {
        private LaunchDataConfig launchDataConfig;

        private IEnumerator Start()
        {
            // launchDataConfig is assigned only when this finishes, so it must not be read before.
            yield return LoadLaunchData();

            if (launchDataConfig.enabledGDPR)
            {
                SceneManager.LoadSceneAsync(SceneName.GDPR_SCENE, LoadSceneMode.Additive);
            }
            else
            {
                PlayerConsents.SetGDPRConsent();
                // An ads consent chosen earlier is left as it is.
                if (!PlayerConsents.HasAdsConsentSet())
                {
                    PlayerConsents.SetAdsConsent(true);
                }
                SceneManager.LoadSceneAsync(SceneName.CORE, LoadSceneMode.Additive);
            }
        }

        private IEnumerator LoadLaunchData()
        {
            var loader = new WebLaunchDataLoader();
            yield return loader.Load();
            launchDataConfig = loader.launchDataConfig;
        }
    }
}
