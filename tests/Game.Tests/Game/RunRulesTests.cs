/*
 * Drives a started run through scripted player input and checks three run rules: lane swipes stop
 * at the outer lanes, the tutorial hands off once the score reaches its limit, and each pickup
 * adds score and soft currency by its type. Each test starts from RunJobsTests.Start and then
 * reads live objects in the scene.
 */
using System.Linq;
using CalsaLio.API;
using ChooChoo;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Game
{
    /// <summary>
    /// The rules a run rests on, checked on the real scene after the player started a run.
    /// </summary>
    public class RunRulesTests : EngineTest
    {
        [Fact]
        public void TurnsStopAtTheOuterLanesAndOnlyRealTurnsCount()
        {
            // Two left swipes must end at x = -5, then three right swipes at x = 5; each objects
            // TrainDirection line dumps the train so Positions can read one x per dump.
            string run = PlayerRun.Play(DataPath, RunJobsTests.Start + "swipe left\nwait 0.3\nswipe left\nwait 1\nobjects TrainDirection\n"
                + "swipe right\nwait 0.3\nswipe right\nwait 0.3\nswipe right\nwait 1\nobjects TrainDirection\n");
            Assert.Equal(new[] { -5f, 5f }, RunJobsTests.Positions(run).Select(p => p.x));
            // Five swipes were sent but only 3 count: one swipe at each edge moved nothing.
            Assert.Equal(3, Object.FindObjectOfType<TrainDirection>().GetCurrentProgress());
        }

        [Theory]
        [InlineData(9, "TutorialLanes")]
        [InlineData(10, "Switches")]
        public void TutorialEndsEarlyOnceTheScoreReachesItsLimit(int score, string next)
        {
            PlayerRun.Play(DataPath, RunJobsTests.Start);
            var levels = Object.FindObjectOfType<LevelController>();
            Score.Instance.CurrentScore = score;
            // Steps past TutorialPickups at most 20 times so the loop always ends; ?. makes a null
            // preset stop it too.
            for (int i = 0; i < 20 && levels.currentLevel.CurrentPreset?.name == "TutorialPickups"; i++)
            {
                levels.NextBlockPreset();
            }
            // One more step decides the branch: a score of 9 keeps the tutorial going to
            // TutorialLanes, while 10 reaches the limit and jumps to Switches.
            levels.NextBlockPreset();
            Assert.Equal(next, levels.currentLevel.CurrentPreset.name);
        }

        [Fact]
        public void PickupsScoreByTypeAndPayTheSameCurrency()
        {
            PlayerRun.Play(DataPath, RunJobsTests.Start);
            int score = Score.Instance.CurrentScore, coins = HApi.Economy.GetSoftCurrency();
            // AddScore returns each pickup's points: silver 1, golden 2, speed-up 0.
            Assert.Equal(new[] { 1, 2, 0 }, new[] { Modificator.ScoreSilver, Modificator.ScoreGolden, Modificator.SpeedUp }.Select(Score.Instance.AddScore));
            Assert.Equal(score + 3, Score.Instance.CurrentScore);
            // Coins rise by the same 3 as the score.
            Assert.Equal(coins + 3, HApi.Economy.GetSoftCurrency());
        }
    }
}
