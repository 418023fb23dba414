/*
 * String names for the sign-in providers, plus a KEY constant holding a namespaced identifier
 * string.
 */
namespace CalsaLio.Auth
{
    public static class AuthProvider
    {
        public const string KEY = "CalsaLio.Auth.authProvider";

        public const string OFFLINE = "offline";
        public const string ANONYMOUS = "anonymous";
        public const string FACEBOOK = "facebook";
    }
}
