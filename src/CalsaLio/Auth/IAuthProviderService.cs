/*
 * A single sign-in method that passes a Firebase user on success or calls a separate callback on
 * error.
 */
using Firebase.Auth;
using CalsaLio.Config;
using UnityEngine.Events;

namespace CalsaLio.Auth
{
    public interface IAuthProviderService
    {
        void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError);
    }
}
