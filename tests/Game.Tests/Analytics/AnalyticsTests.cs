/*
 * Checks the analytics events the game sends by capturing console output. Capture redirects
 * Console.Out around an action, Sent picks the single line logged for an event, and Milestones
 * pulls the high-score steps out of the logged lines. Because Sent uses Single, each use also
 * requires that the event was logged exactly once. The tests cover shared parameters, parameters
 * passed through HApi, statistics reloaded across Engine.Reset, high-score milestones sent once
 * per device, and the order of counting a claimed gift and sending its event.
 */
using System;
using System.IO;
using System.Linq;
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Implementation;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;
using Xunit;

namespace Game.Tests.Analytics
{
    public class AnalyticsTests : EngineTest
    {
        /// <summary>
        /// The names of the shared parameters that the game adds to its events.
        /// </summary>
        private static readonly string[] Shared =
        {
            "sku", "id", "id_type", "sessions", "avatar_id", "nickname", "online", "chips", "best_score", "taps",
            "games", "gifts_claimed", "chips_added", "chips_spent", "display_rewards", "ads_status", "level", "stage"
        };

        [Fact]
        public void FactoryEventCarriesTheSharedParams()
        {
            GameStart.ToMenu();
            var factory = GameStart.Get<AnalyticsEventFactory>();
            var analytics = GameStart.Get<IAnalyticsService>();

            // The event's own parameters, given through ST1 and Value, are printed last in the
            // line, after the shared ones.
            string line = Sent(Capture(() => analytics.LogEvent(factory.CreateEvent("test_event").ST1("gameplay").Value(2))), "test_event");
            var keys = line.Substring(line.IndexOf('{') + 1).TrimEnd('}').Split(", ").Select(p => p.Split('=')[0]);
            Assert.Subset(keys.ToHashSet(), Shared.ToHashSet());
            // Only one session has been started in this test.
            Assert.Contains("sessions=1", line);
            Assert.EndsWith("st1=gameplay, value=2}", line);
        }

        [Fact]
        public void GameEventsSentThroughHApiCarryTheirParameters()
        {
            GameStart.ToMenu();
            var utils = HApi.Utils;
            GameStart.Get<ILifetimeStatistics>().GamesPlayed = 4;

            // Passes a float, a uint and a null value. The null one is reported as a wrong
            // parameter type and left out, so the line ends with count.
            string output = Capture(() => utils.SendAnalyticsEvent("goal_screen_ok", new AnalyticsParamData("st1", "gameplay"),
                new AnalyticsParamData("ratio", 0.5f), new AnalyticsParamData("count", 3u), new AnalyticsParamData("name", null)));

            Assert.Equal(4, utils.GetGamesPlayedCount());
            string line = Sent(output, "goal_screen_ok");
            Assert.Contains(", games=4, ", line);
            Assert.EndsWith(", st1=gameplay, ratio=0.5, count=3}", line);
            Assert.Contains("Wrong parameter type: name", output);
            Assert.DoesNotContain("Incorrect type", output);
        }

        [Fact]
        public void StatisticsKeepTheirCountsAcrossAReload()
        {
            // Seeds 90 s of time spent in the saved preferences before the game starts, so the
            // reloaded total must be at least that.
            new LongPP("CalsaLio.Statistics.timeSpentInGame").Value = 90;
            GameStart.ToMenu();
            Engine.QueueTouch(Vector2.zero, new Vector2(1f, 1f), 3);
            Engine.Run(0.2f);
            GameStart.Get<GameEndSignal>().Dispatch();

            // After the reset over the same DataPath, new models read back one session, one game
            // and one tap.
            Engine.Reset(DataPath, false);

            var reloaded = new LifetimeStatisticsModel();
            Assert.Equal((1, 1, 1u), (reloaded.SessionsCount, reloaded.GamesPlayed, reloaded.TapsCount));
            Assert.True(new TimeSpentStatisticsModel().GetTime() >= 90);
        }

        [Fact]
        public void HighScoreMilestonesAreSentOncePerDevice()
        {
            GameStart.ToMenu();
            var bestScore = GameStart.Get<OnBestScoreChangeSignal>();
            // Reaching 60 can only account for the 10, 25 and 50 steps, and 120 for 75 and 100.
            // Dispatching 60 a second time sends no step twice.
            string sent = Capture(() => { bestScore.Dispatch(60); bestScore.Dispatch(60); bestScore.Dispatch(120); });
            Assert.Equal(new[] { "10", "25", "50", "75", "100" }, Milestones(sent));

            // After the reset and clearing the process statics, the steps up to 120 are still
            // remembered, so 120 sends nothing and only 150 goes out.
            Engine.Reset(DataPath, false);
            ClearProcessStatics();
            GameStart.ToMenu();
            bestScore = GameStart.Get<OnBestScoreChangeSignal>();
            sent = Capture(() => { bestScore.Dispatch(120); bestScore.Dispatch(150); });
            Assert.Equal(new[] { "150" }, Milestones(sent));
        }

        [Fact]
        public void ClaimedGiftIsCountedBeforeItsEventIsSent()
        {
            GameStart.ToMenu();
            string sent = Capture(() =>
            {
                // The gift's event must already carry the new count, so the count is raised before
                // the event collects its parameters.
                GameStart.Get<RetentionBonusCollectedSignal>().Dispatch(new SoftCurrencyBonusData());
                Engine.Run(0.1f);
            });

            Assert.Equal(1, GameStart.Get<IEconomyStatistics>().RetentionBonusesClaimed);
            Assert.Contains(", gifts_claimed=1, ", Sent(sent, "gift_claimed"));
        }

        private const string Sending = "[Analytics] Sending analytics event: ";

        /// <summary>The line the analytics service logged when it sent the named event.</summary>
        private static string Sent(string output, string name) =>
            output.Split('\n').Single(l => l.StartsWith(Sending + name + " ")).TrimEnd('\r', '.');

        /// <summary>
        /// Skips the prefix and the seven characters of "hscore_", then reads up to the next space,
        /// so "…event: hscore_100 {…" gives "100".
        /// </summary>
        private static string[] Milestones(string output) => output.Split('\n').Where(l => l.StartsWith(Sending + "hscore_"))
            .Select(l => l.Substring(Sending.Length + 7, l.IndexOf(' ', Sending.Length) - Sending.Length - 7)).ToArray();

        /// <summary>
        /// The previous writer is restored in finally, so output goes back to it even when the
        /// action throws. Everything written in between is returned.
        /// </summary>
        private static string Capture(Action action)
        {
            var old = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(old);
            }
            return writer.ToString();
        }
    }
}
