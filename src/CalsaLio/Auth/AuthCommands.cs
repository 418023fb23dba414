/*
 * Registers the auth service and its sign-in signal for all contexts, then provides commands that
 * call Init and SignIn on the shared service. Init has to run before any sign-in, because it
 * creates the provider table that sign-in reads.
 */
using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    /// <summary>
    /// The signal is only injection-bound here: the leaderboards bind its command later.
    /// </summary>
    public class BindAuthCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnAuthenticateSignal>().ToSingleton().CrossContext();
            // A single shared instance means the Init and SignIn commands act on the same service
            // object.
            injectionBinder.Bind<IAuthService>().To<AuthService>().ToSingleton().CrossContext();
        }
    }

    public class InitAuthCommand : HCommand
    {
        [Inject] private IAuthService auth;

        public override void Execute() => auth.Init();
    }

    public class SignInAuthCommand : HCommand
    {
        [Inject] private IAuthService auth;

        public override void Execute() => auth.SignIn();
    }
}
