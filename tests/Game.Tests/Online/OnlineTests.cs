/*
 * Checks the auth service across two starts on the same player data. An anonymous sign-in survives
 * the restart, and a refused provider sign-in leaves both the user and the provider unchanged.
 * Signing out and then in again issues a new user ID, which OnAuthenticate reports.
 */
using CalsaLio.Auth;
using UnityEngine;
using Xunit;

namespace Game.Tests.Online
{
    public class OnlineTests : EngineTest
    {
        /// <summary>
        /// The next start of the program on the same player data.
        /// </summary>
        private void Restart()
        {
            Engine.Reset(DataPath, false);
            // Process statics are cleared, so the second ToMenu builds its services anew and must
            // read the user from saved data.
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
            // The listener is added before SignIn so that it catches the event from the new
            // sign-in.
            auth.OnAuthenticate.AddListener(d => data = d);
            auth.SignIn();
            Engine.Run(0.1f);
            Assert.NotEqual(first, auth.UserID);
            Assert.Equal(auth.UserID, data.newUID);
        }
    }
}
