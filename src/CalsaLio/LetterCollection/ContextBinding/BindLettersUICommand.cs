/*
 * Binds the gameplay views. The letters widget gets the gameplay mediator, and the letters button
 * gets both its own mediator and a sound mediator, so each button instance is mediated by both.
 */
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class BindLettersUICommand : HBindCommand
    {
        public BindLettersUICommand()
        {

        }

        public override void Execute()
        {
            mediationBinder.BindView<LettersWidget>().ToMediator<LettersWidgetGamePlayMediator>();
            mediationBinder.BindView<LettersButton>()
                .ToMediator<LettersButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
