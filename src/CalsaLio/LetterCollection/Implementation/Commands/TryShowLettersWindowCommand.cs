/*
 * Opens the letters window, but only when the letter quest is enabled and the current word can be
 * claimed; in every other case the command does nothing.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class TryShowLettersWindowCommand : HCommand
    {
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private WindowFactory windowFactory;

        public override void Execute()
        {
            if (lettersModel.IsEnabled && lettersModel.WordData.IsClaimAvailable)
            {
                var lettersWindow = windowFactory.CreateWindow<LettersWindow>();
                lettersWindow.Show(0);
            }
        }
    }
}
