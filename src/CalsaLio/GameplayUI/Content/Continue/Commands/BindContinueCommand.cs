/*
 * Registers the continue feature: its three signals and the timer model become singletons shared
 * across contexts, and dispatching OnContinueCompleteSignal runs HandleContinueCompleteCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue.Commands
{
    public class BindContinueCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnContinueStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnContinueUpdateSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnContinueCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<IContinueTimerModel>().To<ContinueTimerModel>().ToSingleton().CrossContext();
            commandBinder.Bind<OnContinueCompleteSignal>().To<HandleContinueCompleteCommand>();
        }
    }
}
