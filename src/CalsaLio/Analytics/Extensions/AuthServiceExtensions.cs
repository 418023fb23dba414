/*
 * Maps the current auth provider to the id_type label: offline stays offline, anonymous becomes
 * online, and facebook stays facebook.
 */
using CalsaLio.Auth;

namespace CalsaLio.Analytics.Extensions {
    public static class AuthServiceExtensions {
        public static string GetUserIDType(this IAuthService auth) {
            switch (auth.CurrentAuthProvider) {
                case "offline":
                    return "offline";
                case "anonymous":
                    return "online";
                case "facebook":
                    return "facebook";
            }

            // Any other provider, including null, gives the literal text NULL.
            return "NULL";
        }
    }
}
