/*
 * Keeps a table of providers and the current user's ID. Sign-in starts from the provider stored in
 * player prefs. A successful sign-in with a non-offline provider is written back to prefs, then
 * OnAuthenticate is dispatched with the new ID. Init must be called before any sign-in, because
 * the provider table is null until then.
 */
using System.Collections.Generic;
using CalsaLio.Firebase;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Auth
{
    /// <summary>
    /// Signs in with the stored provider (anonymous until another succeeded). When that fails, the
    /// user kept from an earlier run is used offline, so the stored choice is not lost.
    /// </summary>
    [UsedImplicitly]
    public class AuthService : IAuthService
    {
        [Inject] public OnAuthenticateSignal OnAuthenticate { get; private set; }

        public string UserID { get; private set; }
        public bool IsAuthenticated => UserID != null;
        public string CurrentAuthProvider { get; private set; } = AuthProvider.OFFLINE;

        /// <summary>
        /// Persisted under AuthProvider.KEY, and reads as anonymous until another value has been
        /// stored.
        /// </summary>
        private readonly StringPP storedProvider = new StringPP(AuthProvider.KEY, AuthProvider.ANONYMOUS);
        private Dictionary<string, IAuthProviderService> providers;

        public void Init()
        {
            providers = new Dictionary<string, IAuthProviderService>
            {
                { AuthProvider.OFFLINE, new OfflineAuthProvider() },
                { AuthProvider.ANONYMOUS, new AnonymousAuthProvider() },
                { AuthProvider.FACEBOOK, new FacebookAuthProvider() }
            };
        }

        public void SignIn() => SignIn(storedProvider.Value, true);

        public void SignInWithFacebook() => SignIn(AuthProvider.FACEBOOK, false);

        /// <summary>
        /// The next SignIn makes a new anonymous user.
        /// </summary>
        public void SignOut()
        {
            HFirebaseAuth.Instance.SignOut();
            UserID = null;
            CurrentAuthProvider = AuthProvider.OFFLINE;
            storedProvider.Value = AuthProvider.ANONYMOUS;
        }

        private void SignIn(string provider, bool offlineOnError)
        {
            // A stored value with no registered provider falls back to anonymous, and that
            // fallback is what gets stored if the sign-in succeeds.
            if (!providers.TryGetValue(provider, out var service))
            {
                service = providers[provider = AuthProvider.ANONYMOUS];
            }

            service.SignIn(user =>
            {
                // Offline is never stored, so a run that falls back to offline keeps the user's
                // earlier choice for the next start.
                if (provider != AuthProvider.OFFLINE)
                {
                    storedProvider.Value = provider;
                }
                UserID = user.UserId;
                CurrentAuthProvider = provider;
                Debug.LogFormat("[Auth] Signed in ({0}): {1}", provider, UserID);
                OnAuthenticate.Dispatch(new AuthData { newUID = UserID });
            }, () =>
            {
                Debug.LogWarningFormat("[Auth] Sign-in failed ({0}).", provider);
                // Only the stored-provider sign-in falls back. A failed Facebook sign-in changes
                // nothing. The offline retry passes false, and offline never retries itself, so
                // there is at most one fallback.
                if (offlineOnError && provider != AuthProvider.OFFLINE)
                {
                    SignIn(AuthProvider.OFFLINE, false);
                }
            });
        }
    }
}
