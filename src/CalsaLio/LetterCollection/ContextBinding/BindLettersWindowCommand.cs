/*
 * Binds the letters window screen. Both game end and level end run TryShowLettersWindowCommand,
 * and each window view type gets its mediator.
 */
using CalsaLio.Core.Signals;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.Commands;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class BindLettersWindowCommand : HBindCommand
    {
        public BindLettersWindowCommand()
        {

        }

        public override void Execute()
        {
            commandBinder.TryBind<GameEndSignal>().To<TryShowLettersWindowCommand>();
            commandBinder.TryBind<EndLevelSignal> ().To<TryShowLettersWindowCommand>();

            mediationBinder.BindView<LettersWindow>().ToMediator<LettersWindowMediator>();
            mediationBinder.BindView<SpeedItUpButton>().ToMediator<SpeedItUpButtonMediator>();
            mediationBinder.BindView<ClaimRewardButton>().ToMediator<ClaimRewardButtonMediator>();
            mediationBinder.BindView<FreeLetterButton>().ToMediator<FreeLetterButtonMediator>();
            // Here the widget gets the UI mediator, whereas BindLettersUICommand gives it the
            // gameplay mediator, so which mediator it receives depends on the binding command that
            // runs.
            mediationBinder.BindView<LettersWidget>().ToMediator<LettersWidgetUIMediator>();
        }
    }
}
