/*
 * Registers the challenge signals and model as single cross-context instances, so every context
 * shares them. The complete, fail and pause-popup signals are also bound to the commands that
 * handle them. The started, canceled and OK-click signals are only made injectable, and their
 * handlers are not bound here.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation;
using CalsaLio.Challenges.Implementation.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.ContextBinding
{
    /// <summary>
    /// Binds the challenge signals and model for every context, and the popups that end a run.
    /// </summary>
    public class BindChallengesCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnChallengeStartedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnChallengeCanceledSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChallengeCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChallengeFailSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChallengeCompleteOkClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChallengeFailOkClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowChallengePausePopupSignal>().ToSingleton().CrossContext();
            // All contexts read and change the same challenge model instance.
            injectionBinder.Bind<IChallengesModel>().To<ChallengesModel>().ToSingleton().CrossContext();

            // Dispatching one of these three signals runs a new instance of its bound command.
            commandBinder.Bind<ChallengeCompleteSignal>().To<CompleteChallengeCommand>();
            commandBinder.Bind<ChallengeFailSignal>().To<FailChallengeCommand>();
            commandBinder.Bind<ShowChallengePausePopupSignal>().To<ShowChallengePausePopupCommand>();
        }
    }
}
