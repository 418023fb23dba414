/*
 * Plays the real game scenes through PlayerRun.Play, which takes a script of typed commands (wait,
 * click, swipe, objects, screen, dev) and returns the text the run printed. Each test then
 * searches that text. Start accepts the terms and starts a run, Crash lets that run end on its
 * own, and Positions pulls train positions from the objects lines. The tests check moving and
 * turning, continuing after a crash, collecting results, the endless level, pausing, letters, and
 * progress kept across program runs.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CalsaLio.Core;
using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;
using ChooChoo;
using Xunit;

namespace Game.Tests.Game
{
    /// <summary>
    /// The game's jobs through the real scenes, played as typed input.
    /// </summary>
    public class RunJobsTests : EngineTest
    {
        internal const string Start = "wait 2\nclick AcceptTermsButton\nwait 3\nclick TapToStartButton\n";
        // The passive run: the switches move the train and the first centre wagon ends it after about 18 s.
        const string Crash = Start + "wait 19\n";

        /// <summary>The x and z of each "objects TrainDirection" line, in order.</summary>
        internal static (float x, float z)[] Positions(string run) =>
            Regex.Matches(run, @"TrainDirection \((-?[\d.]+), [\d.-]+, ([\d.]+)\)")
                .Select(m => (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value))).ToArray();

        [Fact]
        public void RunMovesTurnsScoresAndEndsOnAnObstacle()
        {
            string run = PlayerRun.Play(DataPath, Start + "objects TrainDirection\nwait 1\nobjects TrainDirection\nswipe left\nwait 0.5\n"
                + "objects TrainDirection\nswipe right\nwait 4\nobjects TrainDirection\nscreen\nwait 14\nscreen\n");
            // Within 1 s the train travels more than 15 m. Swipe left puts it at x -5 half a
            // second later, and swipe right brings it back to 0.
            var p = Positions(run);
            Assert.True(p[1].z > p[0].z + 15);
            Assert.Equal(new[] { 0f, 0f, -5f, 0f }, p.Select(q => q.x));
            // Under [Pause] the screen shows the same positive score twice in a row; the
            // backreference \1 makes the second line equal the first.
            Assert.Matches(@"\[Pause\]\n([1-9]\d*)\n\1\n", run.Replace("\r", ""));
            Assert.Contains("Death at Wagons", run);
            Assert.Contains("[Continue]", run);
            // No text matching the shared error pattern may appear anywhere in the run.
            Assert.DoesNotMatch(EngineTest.Errors, run);
        }

        [Fact]
        public void ContinueGoesOnFromResetTracksAndNoThanksEndsTheGame()
        {
            // Continue plays its ad, then GoOnButton sets the train moving again. After the
            // scripted waits of 14 s and 12 s, the result window is open.
            string run = PlayerRun.Play(DataPath, Crash + "click Continue\nwait 1.5\nscreen\nobjects TrainDirection\nclick GoOnButton\nwait 1\nobjects TrainDirection\n"
                + "wait 14\nwait 12\nscreen\n");
            Assert.Contains("[Ads] Ad complete: Continue", run);
            Assert.Contains("[Tap to go on]", run);
            var p = Positions(run);
            Assert.True(p[1].z > p[0].z + 15);
            // Only the text between the GoOnButton click and the echoed "> wait 14" command must
            // be free of deaths.
            Assert.DoesNotContain("Death at", run.Split("click GoOnButton")[1].Split("> wait 14")[0]);
            Assert.Contains("windows: ResultWindow(Clone)", run);

            // A separate data folder keeps this run's saves apart from the first. Declining the
            // continue leads to the COLLECT screen without a continue ad.
            string declined = PlayerRun.Play(Path.Combine(DataPath, "declined"), Crash + "wait 1.5\nclick No thanks\nwait 0.5\nscreen\n");
            Assert.DoesNotContain("Ad complete: Continue", declined);
            Assert.Contains("[COLLECT]", declined);
        }

        [Fact]
        public void ResultCollectStartsANewRunWithBonusAndRestartAd()
        {
            // Each end waits for the result, collects, starts a new run and lets it crash. Three
            // ends after Crash make four runs, hence four Gameplay loads.
            string end = "wait 7\nscreen\nclick COLLECT\nwait 2\nclick TapToStartButton\nwait 19\n";
            string run = PlayerRun.Play(DataPath, Crash + end + end + end);
            // Splitting on the echoed screen command puts the first result screen in screens[1].
            // It shows 20 points, best 20 and 20 coins, with no +50 bonus and no [Restart] button;
            // the second result shows the +50.
            string[] screens = run.Replace("\r", "").Split("> screen\n");
            Assert.Contains("[Fade]\n20\nBest 20\n<img Coin>\n20\n[COLLECT]", screens[1]);
            Assert.DoesNotContain("[+50]", screens[1]);
            Assert.DoesNotContain("[Restart]", screens[1]);
            Assert.Contains("[+50]", screens[2]);
            Assert.Equal(4, Regex.Matches(run, @"\(scene Gameplay loaded").Count);
            // Of the three new runs, only one brings the restart interstitial.
            Assert.Single(Regex.Matches(run, "ShowInterstitialAd interstitial-restart"));
        }

        [Fact]
        public void EndlessLevelBringsEveryPresetBetweenItsTunnels()
        {
            // Ghost mode, toggled through the dev menu that the --development argument allows,
            // keeps the train from crashing. Forty steps of 2 s sample the objects over 80 s.
            string run = PlayerRun.Play(DataPath, Start.Replace("click TapToStartButton", "dev Toggle ghost mode (no collisions)\nclick TapToStartButton")
                + string.Concat(Enumerable.Repeat("wait 2\nobjects\n", 40)), "--development");
            // Only objects listed after the first tunnel are counted as the endless level.
            string endless = run.Substring(run.IndexOf("TunnelBegin(Clone)"));
            Assert.Contains("SwitchLeftTrack(Clone)", endless);
            Assert.Contains("WagonTrack(Clone)", endless);
            Assert.Contains("EnemyTrainTrack(Clone)", endless);
            // At interval 5 four level presets and a tunnel lie between two tunnels: at least 62 blocks of 6 m.
            var tunnels = Regex.Matches(run, @"TunnelBegin\(Clone\) \(0\.00, 0\.00, ([\d.]+)\)")
                .Select(m => System.MathF.Round(float.Parse(m.Groups[1].Value))).Distinct().OrderBy(z => z).ToArray();
            // Each tunnel appears in many samples, so positions were rounded and repeats removed.
            // 62 blocks of 6 m give the least gap of 372 m between neighbouring tunnels.
            Assert.True(tunnels.Length >= 3);
            Assert.All(tunnels.Zip(tunnels.Skip(1), (a, b) => b - a), gap => Assert.True(gap >= 372, gap.ToString()));
        }

        [Fact]
        public void PauseResumeAndRestartFromTheHud()
        {
            string run = PlayerRun.Play(DataPath, Start + "wait 2\nclick Pause\nobjects TrainDirection\nwait 2\nobjects TrainDirection\nscreen\n"
                + "click Resume\nwait 1\nobjects TrainDirection\nclick Pause\nclick Restart\nwait 3\nscreen\n");
            var p = Positions(run);
            // While paused for 2 s, the train's z stays the same. One second after Resume, it has
            // moved more than 15 m.
            Assert.Equal(p[0].z, p[1].z);
            Assert.True(p[2].z > p[1].z + 15);
            Assert.Contains("[Resume]", run);
            Assert.Contains("(scene Gameplay unloaded)", run);
            // Restart unloads the Gameplay scene, and the last screen ends with the start prompt
            // and no open window.
            Assert.EndsWith("[Tap to start]\nwindows: none\n", run.Replace("\r", "").Split("> screen\n").Last().Split("[MoPub")[0]);
        }

        [Fact]
        public void LetterSpawnsAndIsCollectedByDrivingThrough()
        {
            string run = PlayerRun.Play(DataPath, Crash + "wait 7\nclick COLLECT\nwait 2\nclick TapToStartButton\nwait 7\nobjects Letter(Clone)\n"
                + "wait 3.5\nobjects Letter(Clone)\n");
            // The letter appears at x 0 and is no longer active after 3.5 s of driving. The core
            // context's letter model counts it as collected.
            Assert.Contains("Letter(Clone) (0.00, 0.00,", run);
            Assert.Contains("no active object Letter(Clone)", run);
            var letters = HContext.GetContext<CoreContext>().injectionBinder.GetInstance<ILetterQuestModel>();
            Assert.Equal(1, letters.LettersCollectedLifetime);
        }

        [Fact]
        public void BestScoreAndCurrencyLastAfterAProgramRestart()
        {
            // The first program run crashes and collects. The second only waits and prints the
            // screen: the current score is 0, while the best score of 20 and the 20 coins are
            // kept.
            PlayerRun.Play(DataPath, Crash + "wait 7\nclick COLLECT\nwait 1\n");
            string again = PlayerRun.Play(DataPath, "wait 3\nscreen\n").Replace("\r", "");
            Assert.Contains("0\nBest 20\n20\n", again);
        }
    }
}
