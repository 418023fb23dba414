/*
 * Plays runs through to the result screen and checks quest progress, moving on to the next quest,
 * and the award train; it also checks that a saved quest status is restored at load. Run waits out
 * a 26-second ride and prints the screen, and Next collects the result and starts another run, so
 * chaining them plays three runs in one process. Economy fetches the economy model from the core
 * context's binder, so it works only after a run has built that context.
 */
using System.IO;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Core;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using CalsaLio.Strange;
using Game.Tests.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Quests
{
    /// <summary>
    /// Quests after a run, played from the player: progress, moving on, the award train.
    /// </summary>
    public class QuestTests : EngineTest
    {
        private const string Run = "wait 26\nscreen\n";
        private const string Next = "click COLLECT\nwait 2\nclick TapToStartButton\n";

        private static IEconomyModel Economy => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<IEconomyModel>();

        [Fact]
        public void RunsShowProgressMoveOnAndGrantTheAwardTrainToEquip()
        {
            string run = PlayerRun.Play(DataPath, RunJobsTests.Start + Run + Next + Run + Next + Run
                + "click CLAIM\nclick CLAIM\nwait 3\nclick COLLECT\nwait 2\nclick Customization\nwait 1\n").Replace("\r", "");
            // screens[0] is the text before the first dump, so screens[1] to [3] are the result
            // screens of runs one to three.
            string[] screens = run.Split("> screen\n");
            // After the first run the ride quest stands at 23/25 and is not yet done.
            Assert.Contains("Ride for 25 seconds\n23/25\n[OK]", screens[1]);
            Assert.Contains("Collect 10 coins\n0/10\nNight Express\n", screens[2]);
            Assert.Contains("Collect 10 coins\nCOMPLETED!\nNight Express\n<img 7>\n  Night Express\n[CLAIM]", screens[3]);
            // The second CLAIM click finds no active button, so the award is claimed once.
            Assert.Contains("no active button or toggle CLAIM", run);
            var award = new CustomizationID("Trains", "7");
            Assert.True(Economy.IsCustomizationItemUnlocked(award));
            var tile = Object.FindObjectsOfType<CustomizationItemButton>().First(b => b.ID.Equals(award));
            // A pointer click on the award train's tile equips that train.
            ExecuteEvents.Execute(tile.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Assert.Equal("7", Economy.GetActiveCustomizationItemID("Trains"));
            Assert.DoesNotMatch(EngineTest.Errors, run);
        }

        /// <summary>A saved completed quest moves on at load; a completed last quest ends the quests.</summary>
        [Theory]
        [InlineData("0,\\\"QuestProgress\\\":30", "Collect 10 coins\nCOMPLETED!")]
        [InlineData("1,\\\"QuestProgress\\\":10", "ALL QUESTS COMPLETED")]
        public void SavedStatusIsRestoredAtLoad(string status, string expected)
        {
            Directory.CreateDirectory(DataPath);
            // Seeds both consents and a quest status whose JSON is nested as an escaped string;
            // status fills in the quest index and progress.
            File.WriteAllText(Path.Combine(DataPath, "playerprefs.json"), "{\"CalsaLio.Privacy.AdsConsent\":1,\"CalsaLio.Privacy.GDPRConsent\":1,"
                + "\"CalsaLio.CustomSave.QuestStatus\":\"{\\\"QuestIndex\\\":" + status + "}\"}");
            string run = PlayerRun.Play(DataPath, "wait 5\nclick TapToStartButton\n" + Run).Replace("\r", "");
            Assert.Contains(expected, run);
            // The result window with its bar appears only while a quest is still open, so it shows
            // in the first case and not once all quests are done.
            Assert.Equal(expected.StartsWith("Collect"), run.Contains("windows: ResultWindow(Clone), Bar"));
        }
    }
}
