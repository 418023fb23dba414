/*
 * Registers the letter quest with the injection framework. Signals and both models become
 * cross-context singletons, so every context shares the same instances. Signals are then routed to
 * commands: a claimed word collects its reward, a collected bonus opens the bonus window, and
 * completed ads run the free-letter and speed-up commands.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.Implementation;
using CalsaLio.LetterCollection.Implementation.Commands;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class BindLettersCommand : HBindCommand
    {
        public BindLettersCommand()
        {

        }

        public override void Execute()
        {
            BindSignals();
            BindModels();
            BindCommands();
        }

        private void BindSignals()
        {
            //Implementation
            injectionBinder.Bind<OnLetterCollectedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnWordClaimedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnNextWordAvailableSignal>().ToSingleton().CrossContext();

            //UI
            injectionBinder.Bind<OnLettersContainerShowSignal>().ToSingleton().CrossContext();

            //API
            injectionBinder.Bind<OnSpeedItUpExecutedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnLettersTimerShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnFreeLetterExecutedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnLettersButtonClickSignal>().ToSingleton().CrossContext();
        }

        private void BindModels()
        {
            // Singleton models let InitLettersCommand and the letter commands work on the same
            // state.
            injectionBinder.Bind<ILetterQuestModel>().To<LetterQuestModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ILettersBonusModel>().To<LettersBonusModel>().ToSingleton().CrossContext();
        }

        private void BindCommands()
        {
            //Implementation
            commandBinder.Bind<OnWordClaimedSignal>().To<ClaimWordRewardCommand>();
            commandBinder.Bind<OnLettersBonusCollectedSignal>().To<OpenLetterBonusWindowCommand>();

            //API
            var AdBinder = commandBinder.GetBinding<OnAdCompleteSignal>();
            AdBinder.To<OnFreeLetterAdCommand>().To<OnSpeedItUpAdCommand>();
        }
    }
}
