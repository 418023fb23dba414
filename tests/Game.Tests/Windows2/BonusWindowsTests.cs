/*
 * Drives the shop, retention gift, currency bonus, letters and challenges from scripted input on
 * prefs seeded for a returning player: consents given, five sessions, three games played and one
 * letter collected. Play writes these prefs plus extraPrefs before every run, so each extra entry
 * must begin with a comma. It then waits five seconds for the menu and fails on any error logged
 * from the first click on. Model reads core models after a run, and Click presses the first active
 * button with a given name and then runs one second.
 */
using System.IO;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Core;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.LetterCollection.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Windows2
{
    /// <summary>
    /// Shop, retention gift, letters and challenges, each run from the player on prefs a player who
    /// has played three games (and collected a letter) would have.
    /// </summary>
    public class BonusWindowsTests : EngineTest
    {
        private string Play(string extraPrefs, string input, params string[] options)
        {
            Directory.CreateDirectory(DataPath);
            File.WriteAllText(Path.Combine(DataPath, "playerprefs.json"), "{\"CalsaLio.Privacy.AdsConsent\":1,\"CalsaLio.Privacy.GDPRConsent\":1," +
                "\"CalsaLio.Statistics.sessionsCount\":5,\"CalsaLio.Statistics.gamesPlayed\":3,\"CalsaLio.Development.LetterslettersCollectedLifetime\":1" + extraPrefs + "}");
            string run = PlayerRun.Play(DataPath, "wait 5\n" + input, options).Replace("\r", "");
            // Errors logged during startup are ignored; only the text from the first click onward
            // is checked.
            Assert.DoesNotMatch(EngineTest.Errors, run.Substring(run.IndexOf("> click")));
            return run;
        }

        private static T Model<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

        private static CustomizationID Train(string id) => new CustomizationID("Trains", id);

        private static void Click(string name)
        {
            // First throws if no active button with that name exists.
            Button button = Object.FindObjectsOfType<Button>().First(b => b.name == name && b.gameObject.activeInHierarchy);
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Engine.Run(1f);
        }

        [Fact]
        public void ShopRefusesTooLittleBuysCountsAdsAndAnswersPaidUnpaid()
        {
            // With 50 coins the 100 train is refused and the 0.99USD purchase is declined; after
            // the dev grant, 100 buys a train and 0/2 watches one ad.
            string run = Play(",\"CalsaLio.Game.SoftCurrency\":50", "click Customization\nwait 1\nclick 100\nclick 0.99USD\nwait 1\nscreen\n" +
                "dev Add soft currency\nwait 1\nscreen\nclick 100\nclick 0/2\nwait 5\nscreen\n", "--development");
            string[] screens = run.Split("> screen");
            Assert.Contains("[100]", screens[1]);
            Assert.Contains("\n50\n", screens[1]);
            // The  ! badge appears only once the coins are enough to buy.
            Assert.DoesNotContain("  !\n", screens[1]);
            Assert.Contains("[IAP] purchase train_premium declined", run);
            Assert.Contains("  !\n", screens[2]);
            Assert.Contains("[1/2]", screens[3]);
            // 50 seeded plus the 1000 dev grant, minus 100 spent, leaves 950.
            Assert.Contains("\n950\n", screens[3]);
            var economy = Model<IEconomyModel>();
            // Train 2 ends equipped, train 4 stays locked and train 3 has one of its two ads
            // watched.
            Assert.Equal("2", economy.GetActiveCustomizationItemID("Trains"));
            Assert.False(economy.IsCustomizationItemUnlocked(Train("4")));
            Assert.Equal(1, Model<IAdItemsModel>().GetWatchedAdsCount(Train("3")));
        }

        [Fact]
        public void RetentionGiftCountsDownThenPaysOutInItsWindow()
        {
            // 590 seconds are saved as waited; after the 5-second menu wait the timer shows 5
            // seconds left, and 3 after two more.
            string run = Play(",\"CalsaLio.Economy.RetentionBonus.SecondsWaited\":590", "screen\nwait 2\nscreen\n" +
                "click Customization\nwait 1\nclick Gift\nwait 1\nscreen\nwait 5\nclick Gift\nwait 1\nscreen\n");
            string[] screens = run.Split("> screen");
            Assert.Contains("00:00:05", screens[1]);
            Assert.Contains("00:00:03", screens[2]);
            // Clicking the gift before the timer ends opens no window; 5 seconds later it pays
            // out, equips train 5 and starts a new countdown from 00:29:59.
            Assert.DoesNotContain("RetentionBonusWindow", screens[3]);
            Assert.Contains("New train unlocked!", screens[4]);
            Assert.Contains("RetentionBonusWindow", screens[4]);
            Assert.Contains("00:29:59", screens[4]);
            Assert.Equal("5", Model<IEconomyModel>().GetActiveCustomizationItemID("Trains"));
            Assert.Equal(1, Model<IEconomyStatistics>().RetentionBonusesClaimed);
        }

        [Fact]
        public void CurrencyBonusOnTheResultPaysAfterItsAd()
        {
            // A 26-second run earns 20 coins, and the +50 ad bonus lifts the balance to 70.
            string run = Play("", "click Tap to start\nwait 19\nwait 7\nscreen\nclick +50\nwait 3\nscreen\n");
            string[] screens = run.Split("> screen");
            Assert.Contains("<img Coin>\n20\n[+50]", screens[1]);
            Assert.Contains("[Ads] Ad complete: Currency", run);
            Assert.Contains("Best 20\n70\n", screens[2]);
            Assert.Equal(70, Model<IEconomyModel>().SoftCurrency);
        }

        [Fact]
        public void LettersFreeLetterClaimAndSpeedUpByAds()
        {
            // Seeds a five-letter word with four letters collected, so one free letter completes
            // it.
            string run = Play(",\"CalsaLio.Development.Letters.WordData.currentWord\":\"STEAM\",\"CalsaLio.Development.Letters.WordData.collectedString\":\"STEA\"," +
                "\"CalsaLio.Development.Letters.LetterData.letterIndex\":4", "click Letters\nwait 1\nclick FreeLetter\nwait 3\nscreen\n" +
                "click Claim\nwait 1\nclick OK\nwait 1\nclick SpeedItUp\nwait 3\nscreen\n");
            string[] screens = run.Split("> screen");
            Assert.Contains("Word complete!", screens[1]);
            Assert.Contains("5/5", screens[1]);
            Assert.Contains("Next word in", screens[2]);
            // Claiming the word unlocks train 6; after one speed-up ad the next-word timer is
            // between 2600 and 2700 seconds.
            Assert.True(Model<IEconomyModel>().IsCustomizationItemUnlocked(Train("6")));
            IWordData word = Model<ILetterQuestModel>().WordData;
            Assert.Equal(1, word.TimerBoostCount);
            Assert.InRange(word.TimeUntil, 2600, 2700);
        }

        [Fact]
        public void ChallengeCompletesAtItsGoalAndFailsOnACrashInPlay()
        {
            // Opens the first challenge and starts a run; both attempts use it.
            const string start = "click Challenges\nwait 1\nclick 1. Travel 480 metres\nwait 1\nclick StartChallenge\nwait 1\nclick Tap to start\n";
            // The first attempt continues after the crash and reaches the goal. The second is
            // paused and retried, then fails when the player declines to continue after a crash.
            string run = Play("", start + "wait 20\nclick Continue\nwait 1.5\nclick GoOnButton\nwait 10\nscreen\nclick CompleteOk\nwait 2\n"
                + start + "wait 2\nclick Pause\nclick Restart\nwait 1\nscreen\nclick PauseRetry\nwait 2\nclick Tap to start\nwait 20\nclick No thanks\nwait 1\nscreen\n"
                + "click FailOk\nwait 2\nscreen\n");
            string[] screens = run.Split("> screen");
            Assert.Contains("Challenge complete!\n[OK]\n", screens[1]);
            // A completed challenge shows its popup in place of the result window.
            Assert.DoesNotContain("ResultWindow", screens[1]);
            Assert.Contains("Leave the challenge?", screens[2]);
            Assert.Contains("Challenge failed\n[OK]\n[Retry]\nCrashed before the goal\n", screens[3]);
            // After the fail OK the challenges window is shown again.
            Assert.Contains("ChallengesWindow(Clone)", screens[4]);

            // A restart on the same data lists the challenge as done.
            string restart = PlayerRun.Play(DataPath, "wait 5\nclick Challenges\nwait 1\nscreen\n").Replace("\r", "");
            Assert.Contains("[1. Travel 480 metres]\n  done\n", restart);
            // On a new data folder the menu has no active Challenges button.
            string fresh = PlayerRun.Play(Path.Combine(DataPath, "fresh"), "wait 2\nclick AcceptTermsButton\nwait 3\nclick Challenges\n");
            Assert.Contains("no active button or toggle Challenges", fresh);
        }
    }
}
