/*
 * Runs the menu windows from scripted player input over several starts on one data folder, then
 * checks screen dumps, log lines and core models. Play strips carriage returns so that expected
 * text uses plain newlines. Model reads from the core context's binder, so it works only after a
 * run has built that context. LastScreen keeps the text from the final screen dump onward. Later
 * Play calls in a test reuse DataPath and so see the prefs and files saved by earlier calls.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics;
using CalsaLio.Audio.API;
using CalsaLio.Core;
using CalsaLio.GDPR.API;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Windows1
{
    /// <summary>
    /// Settings, leaderboard, remove ads, quit, links and the dev menu, each run from the player.
    /// </summary>
    public class PlayerWindowsTests : EngineTest
    {
        /// <summary>
        /// Accepts the terms on a first start and waits for the menu; a start on data that already
        /// holds consent shows no such button.
        /// </summary>
        private const string Start = "wait 2\nclick AcceptTermsButton\nwait 3\n";

        private string Play(string input, params string[] options) =>
            PlayerRun.Play(DataPath, input, options).Replace("\r", "");

        private static T Model<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

        /// <summary>
        /// LastIndexOf returns -1 when the run printed no screen, and Substring then throws.
        /// </summary>
        private static string LastScreen(string run) => run.Substring(run.LastIndexOf("> screen"));

        [Fact]
        public void SettingsSwitchesAreKeptWindowsOpenAndClearDataWipesProgress()
        {
            // Turns off Sound, Music and Personalize ads, opens About and Privacy, follows the
            // EULA link, closes the terms window, and then tries contact and restore.
            string first = Play(Start + "click Settings\nwait 1\nclick Sound\nclick Music\nclick Personalize ads\nclick About\nwait 1\nscreen\n" +
                "click OK\nclick Privacy\nwait 1\nscreen\nclick EULA\nclick TermsAndConditionsWindow(Clone)/Panel/Close\nclick Contact us\nclick Restore purchases\n");
            Assert.Contains("Version 1.0", first);
            Assert.Contains("Please read the Terms of Use", LastScreen(first));
            // The terms window opened from Privacy shows the text and links but no accept button,
            // unlike the one on a first start.
            Assert.DoesNotContain("ACCEPT", LastScreen(first));
            Assert.Contains("[EULA]\n[Privacy Policy]\n[Terms of Use]\n[Close]", LastScreen(first));
            Assert.Contains("OpenURL: https://games.example/eula", first);
            Assert.Contains("OpenURL: mailto:support@games.example", first);
            Assert.Contains("no active button or toggle Restore purchases", first);

            // The ID is read before clearing data so that the new one can be compared with it.
            string analyticsId = Model<IAnalyticsUserID>().UserId;
            // The second start plays one run, and in Settings the first Clear data is cancelled
            // while the second is confirmed.
            string second = Play("wait 3\nclick Settings\nwait 1\nscreen\nclick Close\nclick Tap to start\nwait 19\nwait 7\nclick COLLECT\nwait 2\n"
                + "click Settings\nwait 1\nclick Clear data\nwait 1\nclick Cancel\nclick Clear data\nwait 1\nclick Confirm\nwait 1\nscreen\n");
            // ( ) marks a switch that is off, so the three switches turned off in the first start
            // stayed off after the restart.
            Assert.Contains("( ) Switch \"Sound\"\n( ) Switch \"Music\"\n( ) Switch \"Personalize ads\"", second);
            // The delete request logs an error, yet Confirm still quits the app, and nothing is
            // printed after it.
            Assert.Contains("ERROR: [ClearData] Delete request error:", second);
            Assert.Contains("(application quit)", second);
            Assert.DoesNotContain("> screen", second.Substring(second.IndexOf("click Confirm")));
            // After the clear, the terms window is back as on a first start.
            string third = Play("wait 2\nscreen\n" + Start + "click Tap to start\nwait 19\nwait 7\nclick COLLECT\nwait 2\n");
            Assert.Contains("windows: TermsAndConditionsWindow", third);
            string newId = Model<IAnalyticsUserID>().UserId;
            // The clear gave a new analytics ID, and the next start keeps it.
            Assert.NotEqual(analyticsId, newId);
            string fourth = Play("wait 3\nscreen\nclick Settings\nwait 1\nscreen\n");
            Assert.Equal(newId, Model<IAnalyticsUserID>().UserId);
            // Best 20 from the run after the clear is kept, and Sound is on again because its
            // setting was wiped with the data.
            Assert.Contains("0\nBest 20\n20\n", fourth);
            Assert.Contains("(x) Switch \"Sound\"", LastScreen(fourth));
        }

        [Fact]
        public void LeaderboardListsTheTreeAndKeepsNicknameAndAvatar()
        {
            Directory.CreateDirectory(DataPath);
            // Seeds a local leaderboard tree with two scores, and a play-time statistic, before
            // the first start.
            File.WriteAllText(Path.Combine(DataPath, "firebase-database.json"), "{\"Leaderboards\":{\"choochoo\":{" +
                "\"a\":{\"Score\":42,\"Nickname\":\"Rail Queen\",\"Avatar\":2},\"b\":{\"Score\":7,\"Nickname\":\"Slow Coach\",\"Avatar\":3}}}}");
            File.WriteAllText(Path.Combine(DataPath, "playerprefs.json"), "{\"CalsaLio.Statistics.timeSpentInGame\":\"400\"}");
            // The nickname is typed with spaces around it and then blank; the model keeps the
            // trimmed Loco Larry.
            string run = Play(Start + "click Tap to start\nwait 30\nclick Leaderboard\nwait 1\ntype Nickname  Loco Larry \ntype Nickname  \n" +
                "click Change avatar\nwait 1\nscreen\n");
            Assert.Contains("1st\n<img Avatar2>\nRail Queen\n42\n2nd\n", LastScreen(run));
            Assert.Contains("\nLoco Larry\n", LastScreen(run));
            // The player's row sits between the two seeded scores, so Slow Coach drops to 3rd.
            Assert.Contains("You\n3rd\n<img Avatar3>\nSlow Coach\n7\n", LastScreen(run));
            Assert.Equal("Loco Larry", Model<IProfileModel>().Nickname);

            // Takes the next of the four avatars, wrapping 3 to 0, so it always differs from the
            // current one.
            int avatar = (Model<IProfileModel>().Avatar + 1) % 4;
            var other = Object.FindObjectsOfType<ChooseAvatarButton>().Single(b => b.AvatarId == avatar);
            ExecuteEvents.Execute(other.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Engine.Run(1f);
            Assert.Equal(avatar, Model<IProfileModel>().Avatar);
            // Prefs are written before the next start reads them.
            PlayerPrefs.Save();

            string again = Play("wait 3\nclick Leaderboard\nwait 1\nscreen\n");
            Assert.Contains("Nickname: Loco Larry\n<img Avatar" + avatar + ">", again);
            // The tree file now holds the chosen avatar and the player's score of 20.
            string tree = File.ReadAllText(Path.Combine(DataPath, "firebase-database.json"));
            Assert.Contains("\"Avatar\": " + avatar, tree);
            Assert.Contains("\"Score\": 20", tree);
        }

        [Fact]
        public void RemoveAdsButtonsBuyOnlyWhenReadyAndUnpaidLeavesAds()
        {
            // Of three remove-ads clicks, two in the menu and one in Settings, only two start a
            // purchase, and both are declined.
            string run = Play("wait 2\nclick AcceptTermsButton\nwait 1\nclick RemoveAds\nwait 5\nclick RemoveAds\nwait 1\n" +
                "click Settings\nwait 1\nclick RemoveAdsButton\nwait 1\nscreen\n");
            Assert.Equal(2, run.Split("[IAP] InitiatePurchase remove_ads").Length - 1);
            Assert.Equal(2, run.Split("[IAP] purchase remove_ads declined").Length - 1);
            // With both purchases declined, ads stay on and the Settings button is still shown.
            Assert.True(Model<IAdsEnabledModel>().AreAdsEnabled);
            Assert.Contains("[Remove ads]\n  <img RemoveAds>", LastScreen(run));
        }

        [Fact]
        public void QuitWindowNoKeepsPlayingYesEnds()
        {
            // Quit is clicked in the menu and answered No, then during a run where it has no
            // active button, and after the crash, where Yes ends the app.
            string run = Play(Start + "click Quit\nwait 1\nscreen\nclick No\nclick Tap to start\nwait 1\nclick Quit\nwait 30\n" +
                "click Quit\nwait 1\nclick Yes\nscreen\n");
            Assert.Contains("Do you want to quit?", run);
            Assert.Contains("no active button or toggle Quit", run);
            Assert.Contains("Death at", run);
            Assert.Contains("(application quit)", run);
            Assert.True(Engine.QuitRequested);
            // Nothing runs after Yes, so the final screen command prints no dump.
            Assert.DoesNotContain("> screen", run.Substring(run.IndexOf("click Yes")));
        }

        [Fact]
        public void RatePromptAfterTheFourthGameUpVotesOrOpensFeedback()
        {
            // Four runs of 26 seconds each; the first three are collected and the fourth stops on
            // its result screen, where the rate prompt appears.
            const string games = "click Tap to start\nwait 19\nwait 7\nclick COLLECT\nwait 2\nclick Tap to start\nwait 19\nwait 7\nclick COLLECT\nwait 2\n"
                + "click Tap to start\nwait 19\nwait 7\nclick COLLECT\nwait 2\nclick Tap to start\nwait 19\nwait 7\nscreen\n";
            // The early Yes finds no button because no prompt is up yet; the later Yes rates the
            // game and returns to the result window.
            string up = Play(Start + "click Yes\n" + games + "click Yes\nwait 1\nscreen\n");
            Assert.Contains("no active button or toggle Yes", up);
            Assert.Contains("Do you like the game?\n[Yes]\n[Not really]\n[Later]", up);
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", up);
            Assert.Contains("Sending analytics event: thumbsup", up);
            Assert.Contains("windows: ResultWindow(Clone)\n", LastScreen(up));

            // A separate data folder gives the negative path a first start of its own, so the
            // prompt comes up again.
            string down = PlayerRun.Play(Path.Combine(DataPath, "other"), Start + games + "click Not really\nwait 1\nscreen\nclick Send feedback\nwait 1\nscreen\n").Replace("\r", "");
            // Only the text before Send feedback is checked, so its last screen is the feedback
            // window.
            Assert.Contains("Tell us what to improve\n[Send feedback]\n[Close]", LastScreen(down.Split("> click Send")[0]));
            Assert.Matches(@"OpenURL: mailto:feedback@games\.example\?subject=Feedback%20to%20\w+&body=We%20always", down);
            Assert.Contains("Sending analytics event: feedback", down);
            Assert.Contains("windows: ResultWindow(Clone)\n", LastScreen(down));
        }

        [Fact]
        public void MoreGamesAndCrossPromoPrintTheirLinks()
        {
            // More games is clicked again during a run, where it has no active button.
            string run = Play(Start + "screen\nclick More games\nclick Try a new game\nclick Tap to start\nwait 1\nclick More games\n");
            Assert.Contains("[Try a new game]\n  <img OtherGame>", run);
            Assert.Contains("OpenURL: https://play.example/store/apps/developer?id=calsalio", run);
            Assert.Contains("OpenURL: https://app.appsflyer.com/com.example.othergame?pid=", run);
            Assert.Contains("no active button or toggle More games", run);
        }

        [Fact]
        public void DevMenuTogglesFpsTopBarSafeAreaAndShowsConfigs()
        {
            Play(Start);
            // Runs as a development build on the data from the first start; the configs panel is
            // opened, expanded and closed, and then the top bar is hidden.
            string run = Play("wait 3\ndev Add soft currency\ndev Toggle fps counter\ndev Toggle Debug SafeArea\ndev TimeScale = 0.5\ndev Log configs\nclick RemoveAdsConfig ▼\n" +
                "screen\nclick Close\ndev Toggle Top Bar Visibility\nwait 1\nscreen\ndev\ndev TimeScale = 1\n", "--development");
            string configs = run.Substring(run.IndexOf("> screen"));
            Assert.Contains("FPS: ", configs);
            Assert.Contains("<img SafeArea>", configs);
            Assert.Contains("[RemoveAdsConfig ■]", configs);
            Assert.Contains("\"isButtonEnabled\": true", configs);
            // On the final screen, the text before the next dev line shows no top-bar items after
            // the toggle.
            Assert.DoesNotContain("[Settings]", LastScreen(run).Split("> dev")[0]);
            Assert.DoesNotContain("Last fetch", LastScreen(run).Split("> dev")[0]);
            Assert.Contains("Time Scale/TimeScale = 0.5", run);
            Assert.Single(Regex.Matches(run, "Default/Log configs"));
            // The coin count reads 1000 after Add soft currency.
            Assert.Contains("\n1000\n", configs);
            // The fps counter is still shown on a later development start.
            Assert.Contains("FPS: ", Play("wait 3\nscreen\n", "--development"));
            // Without --development the dev command is refused and no counter appears.
            string release = Play("wait 3\ndev\nscreen\n");
            Assert.Contains("dev: not a development build", release);
            Assert.DoesNotContain("FPS: ", release);
        }
    }
}
