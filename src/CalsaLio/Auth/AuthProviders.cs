using System.Threading.Tasks;
using CalsaLio.Firebase;
using Firebase.Auth;
using UnityEngine.Events;

namespace CalsaLio.Auth
{
    /// <summary>
    /// The user the auth library kept from an earlier sign-in; needs no connection.
    /// </summary>
    public class OfflineAuthProvider : IAuthProviderService
    {
        public void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError)
        {
            FirebaseUser user = HFirebaseAuth.Instance.CurrentUser;
            if (user != null) onSuccess(user);
            else onError();
        }
    }

    public class AnonymousAuthProvider : IAuthProviderService
    {
        public void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError) =>
            Report(HFirebaseAuth.Instance.SignInAnonymouslyAsync(), onSuccess, onError);

        /// <summary>
        /// Runs the callback on the thread that completes the task (the player loop).
        /// </summary>
        public static void Report(Task<FirebaseUser> task, UnityAction<FirebaseUser> onSuccess, UnityAction onError) =>
            task.ContinueWith(t =>
            {
                if (t.IsFaulted || t.IsCanceled) onError();
                else onSuccess(t.Result);
            }, TaskContinuationOptions.ExecuteSynchronously);
    }

    /// <summary>
    /// The project holds no Facebook login, so no access token: the service refuses the credential.
    /// </summary>
    public class FacebookAuthProvider : IAuthProviderService
    {
        public void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError) =>
            AnonymousAuthProvider.Report(HFirebaseAuth.Instance.SignInWithCredentialAsync(
                global::Firebase.Auth.FacebookAuthProvider.GetCredential(string.Empty)), onSuccess, onError);
    }
}
