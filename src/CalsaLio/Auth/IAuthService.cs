/*
 * Authentication contract: initialise, sign in by default or with Facebook, sign out, and read the
 * user ID, auth state, provider and authenticate signal.
 */
namespace CalsaLio.Auth
{
    public interface IAuthService
    {
        OnAuthenticateSignal OnAuthenticate { get; }
        string UserID { get; }
        bool IsAuthenticated { get; }
        string CurrentAuthProvider { get; }
        
        void Init();
        void SignIn();
        void SignInWithFacebook();
        void SignOut();
    }
}
