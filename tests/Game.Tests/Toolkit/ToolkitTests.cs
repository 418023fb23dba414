/*
 * Checks that the launch sequence after Core waits for the Gameplay scene. Listeners are attached
 * once Core is loaded, and one second of frames must then first reset the score and after that
 * signal that the game scene loaded, both while Gameplay is the active scene.
 */
using System.Collections.Generic;
using CalsaLio.Core.Signals;
using CalsaLio.GDPR.API;
using CalsaLio.Loader;
using CalsaLio.Score;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Toolkit
{
    public class ToolkitTests : EngineTest
    {
        [Fact]
        public void GameplayLoadHoldsTheLaunchSequenceUntilRelease()
        {
            PlayerConsents.SetGDPRConsent();
            PlayerConsents.SetAdsConsent(true);
            Engine.LoadFirstScene(SceneName.SPLASH);
            // Frames are stepped one at a time so the listeners are attached before the held
            // sequence goes on.
            while (!SceneManager.GetSceneByName(SceneName.CORE).isLoaded)
            {
                Engine.Frame();
            }
            // Core has launched; LoadGameplayCommand holds the rest of the sequence (ResetCurrentScore…) until Release.
            var log = new List<string>();
            GameStart.Get<IScoreModel>().OnCurrentScoreChange.AddListener(score => log.Add($"score {score} in {SceneManager.GetActiveScene().name}"));
            GameStart.Get<GameSceneLoadedSignal>().AddListener(() => log.Add($"loaded in {SceneManager.GetActiveScene().name}"));

            Engine.Run(1f);
            Assert.Equal(new[] { "score 0 in Gameplay", "loaded in Gameplay" }, log);
        }
    }
}
