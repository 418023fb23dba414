/*
 * With the consent flow turned off in the launch config, one simulated second from the splash
 * scene must load Core, skip the GDPR scene and store both consents as given.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Loader;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Loader
{
    public class StartTests : EngineTest
    {
        [Fact]
        public void WithoutConsentFlowConsentsAreSetAndCoreLoads()
        {
            Resources.LoadAll<LaunchDataConfig>(string.Empty)[0].enabledGDPR = false;

            Engine.LoadFirstScene(SceneName.SPLASH);
            Engine.Run(1f);

            Assert.True(SceneManager.GetSceneByName(SceneName.CORE).isLoaded);
            Assert.False(SceneManager.GetSceneByName(SceneName.GDPR_SCENE).isLoaded);
            Assert.True(PlayerConsents.GetGDPRConsent());
            Assert.True(PlayerConsents.GetAdsConsent());
        }
    }
}
