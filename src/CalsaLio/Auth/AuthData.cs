namespace CalsaLio.Auth
{
    /// <summary>
    /// Payload of OnAuthenticateSignal: the id of the user just signed in.
    /// </summary>
    public class AuthData
    {
        public string newUID;
    }
}
