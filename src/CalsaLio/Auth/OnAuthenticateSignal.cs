using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    /// <summary>
    /// Sent after each successful sign-in.
    /// </summary>
    public class OnAuthenticateSignal : HSignal<AuthData>
    {
    }
}
