using System.Linq;
using CalsaLio.Auth;
using CalsaLio.Database;
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Score;
using CalsaLio.Utils.PlayerPrefs;
using Firebase.Database;
using TMPro;
using UnityEngine;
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

        [Fact]
        public void SignInYieldsUserIdAndAuthenticateSignal()
        {
            var context = OnlineContext.Create();
            var auth = context.Get<IAuthService>();
            AuthData data = null;
            auth.OnAuthenticate.AddListener(d => data = d);
            Engine.Run(0.1f);

            Assert.True(auth.IsAuthenticated);
            Assert.False(string.IsNullOrEmpty(auth.UserID));
            Assert.Equal(auth.UserID, data.newUID);
            Assert.Equal(AuthProvider.ANONYMOUS, auth.CurrentAuthProvider);
        }

        [Fact]
        public void UserStaysAcrossRunsFacebookRefusalKeepsItAndSignOutMakesANewOne()
        {
            string first = SignedIn().UserID;
            Engine.Reset(DataPath, false);
            var auth = SignedIn();
            Assert.Equal(first, auth.UserID);

            auth.SignInWithFacebook();
            Engine.Run(0.1f);
            Assert.Equal((first, AuthProvider.ANONYMOUS), (auth.UserID, auth.CurrentAuthProvider));

            auth.SignOut();
            Assert.False(auth.IsAuthenticated);
            auth.SignIn();
            Engine.Run(0.1f);
            Assert.NotEqual(first, auth.UserID);
        }

        private static IAuthService SignedIn()
        {
            var auth = OnlineContext.Create().Get<IAuthService>();
            Engine.Run(0.1f);
            return auth;
        }

        [Fact]
        public void BestScoreIsWrittenToTheTreeAndReadBackInOrder()
        {
            var context = OnlineContext.Create();
            Engine.Run(0.1f);
            DB.Leaderboard.Score("rival").SetValueAsync(99);
            DB.Leaderboard.Nickname("rival").SetValueAsync("Rival");
            DB.Leaderboard.Score("tied").SetValueAsync(50);
            DB.Leaderboard.Score("low").SetValueAsync(10);
            var score = context.Get<IScoreModel>();
            score.CurrentScore = 50;
            context.Get<UpdateBestScoreSignal>().Dispatch();
            score.CurrentScore = 20;
            context.Get<UpdateBestScoreSignal>().Dispatch();
            var window = Object.Instantiate(Resources.Load<GameObject>("Leaderboards/LeaderboardWindow"));
            Engine.Run(0.2f);

            string uid = context.Get<IAuthService>().UserID;
            var profile = context.Get<IProfileModel>();
            Assert.Equal(50L, Read(DB.Leaderboard.Score(uid)));
            Assert.Equal(profile.Nickname, Read(DB.Leaderboard.Nickname(uid)));
            Assert.Equal(50, score.BestScore);
            var data = context.Get<ILeaderboardModel>().LeaderboardData;
            Assert.Equal(new long[] { 99, 50, 50, 10 }, data.Select(d => d.Score));
            Assert.True(data[1].IsMyNode);

            var rows = window.GetComponentsInChildren<LeaderboardNodeView>();
            string Text(int row, string field) => rows[row].transform.Find(field).GetComponent<TMP_Text>().text;
            Assert.Equal(4, rows.Length);
            Assert.Equal(("1st", "Rival", "99"), (Text(0, "Place"), Text(0, "Nickname"), Text(0, "Score")));
            Assert.Equal(("4th", "10"), (Text(3, "Place"), Text(3, "Score")));
            Assert.True(rows[0].transform.Find("Trophy").gameObject.activeSelf);
        }

        [Fact]
        public void NicknameAndAvatarAreSavedAndPosted()
        {
            var context = OnlineContext.Create();
            Engine.Run(0.1f);
            var profile = context.Get<IProfileModel>();
            Assert.Matches(@"^(Conductor|Engineer|Stoker|Signalman|Switchman|Porter) \d+$", profile.Nickname);
            Assert.InRange(profile.Avatar, 0, 3);

            profile.Nickname = "  Casey ";
            profile.Nickname = "   ";
            profile.Avatar = 2;
            string uid = context.Get<IAuthService>().UserID;
            Assert.Equal("Casey", Read(DB.Leaderboard.Nickname(uid)));
            Assert.Equal(2L, Read(DB.Leaderboard.Avatar(uid)));

            Engine.Reset(DataPath, false);
            profile = OnlineContext.Create().Get<IProfileModel>();
            Assert.Equal(("Casey", 2), (profile.Nickname, profile.Avatar));
        }
    }
}
