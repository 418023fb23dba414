using System.Linq;
using CalsaLio.Auth;
using CalsaLio.Database;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Score;
using Firebase.Database;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Online
{
    public class OnlineTests : EngineTest
    {
        private static object Read(Query query)
        {
            object value = null;
            query.ValueChanged += (_, args) => value = args.Snapshot.Value;
            Engine.Frame();
            return value;
        }

        /// <summary>
        /// The next start of the program on the same player data.
        /// </summary>
        private void Restart()
        {
            Engine.Reset(DataPath, false);
            ClearProcessStatics();
            GameStart.ToMenu();
        }

        [Fact]
        public void SignInStaysAcrossRunsFacebookRefusalKeepsItAndSignOutMakesANewOne()
        {
            GameStart.ToMenu();
            var auth = GameStart.Get<IAuthService>();
            string first = auth.UserID;
            Assert.True(auth.IsAuthenticated);
            Assert.False(string.IsNullOrEmpty(first));
            Assert.Equal(AuthProvider.ANONYMOUS, auth.CurrentAuthProvider);

            Restart();
            auth = GameStart.Get<IAuthService>();
            Assert.Equal(first, auth.UserID);
            auth.SignInWithFacebook();
            Engine.Run(0.1f);
            Assert.Equal((first, AuthProvider.ANONYMOUS), (auth.UserID, auth.CurrentAuthProvider));

            auth.SignOut();
            Assert.False(auth.IsAuthenticated);
            AuthData data = null;
            auth.OnAuthenticate.AddListener(d => data = d);
            auth.SignIn();
            Engine.Run(0.1f);
            Assert.NotEqual(first, auth.UserID);
            Assert.Equal(auth.UserID, data.newUID);
        }

        [Fact]
        public void BestScoreIsWrittenToTheTreeAndTheLeaderboardWindowShowsItInOrder()
        {
            PlayerPrefs.SetString("CalsaLio.Onboarding.TriggredStates", "LeaderboardsButton");
            GameStart.ToMenu();
            DB.Leaderboard.Score("rival").SetValueAsync(99);
            DB.Leaderboard.Nickname("rival").SetValueAsync("Rival");
            DB.Leaderboard.Score("tied").SetValueAsync(50);
            DB.Leaderboard.Score("low").SetValueAsync(10);
            var score = GameStart.Get<IScoreModel>();
            score.CurrentScore = 50;
            GameStart.Get<UpdateBestScoreSignal>().Dispatch();
            score.CurrentScore = 20;
            GameStart.Get<UpdateBestScoreSignal>().Dispatch();
            var button = Object.FindObjectOfType<LeaderboardButton>().gameObject;
            ExecuteEvents.Execute(button, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Engine.Run(0.5f);

            string uid = GameStart.Get<IAuthService>().UserID;
            Assert.Equal(50L, Read(DB.Leaderboard.Score(uid)));
            Assert.Equal(GameStart.Get<IProfileModel>().Nickname, Read(DB.Leaderboard.Nickname(uid)));
            Assert.Equal(50, score.BestScore);
            var data = GameStart.Get<ILeaderboardModel>().LeaderboardData;
            Assert.Equal(new long[] { 99, 50, 50, 10 }, data.Select(d => d.Score));
            Assert.True(data[1].IsMyNode);

            var rows = Object.FindObjectOfType<LeaderboardWindow>().GetComponentsInChildren<LeaderboardNodeView>();
            string Text(int row, string field) => rows[row].transform.Cast<Transform>().First(t => t.name == field).GetComponent<TMP_Text>().text;
            Assert.Equal(4, rows.Length);
            Assert.Equal(("1st", "Rival", "99"), (Text(0, "Place"), Text(0, "Nickname"), Text(0, "Score")));
            Assert.Equal(("4th", "10"), (Text(3, "Place"), Text(3, "Score")));
            Assert.True(rows[0].transform.Cast<Transform>().First(t => t.name == "Trophy").gameObject.activeSelf);
        }

        [Fact]
        public void NicknameAndAvatarAreSavedAndPosted()
        {
            GameStart.ToMenu();
            var profile = GameStart.Get<IProfileModel>();
            Assert.Matches(@"^(Conductor|Engineer|Stoker|Signalman|Switchman|Porter) \d+$", profile.Nickname);
            Assert.InRange(profile.Avatar, 0, 3);

            profile.Nickname = "  Casey ";
            profile.Nickname = "   ";
            profile.Avatar = 2;
            string uid = GameStart.Get<IAuthService>().UserID;
            Assert.Equal("Casey", Read(DB.Leaderboard.Nickname(uid)));
            Assert.Equal(2L, Read(DB.Leaderboard.Avatar(uid)));

            Restart();
            profile = GameStart.Get<IProfileModel>();
            Assert.Equal(("Casey", 2), (profile.Nickname, profile.Avatar));
        }
    }
}
