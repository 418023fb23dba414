/*
 * Defines the challenges button on the gameplay UI and its mediator. Each click creates a new
 * ChallengesWindow through the window factory and shows it.
 */
using CalsaLio.GameplayUI.Utils;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View
{
    /// <summary>
    /// Gameplay UI button opening the challenges window.
    /// </summary>
    public class ChallengesButton : GameplayUIButton
    {
    }

    public class ChallengesButtonMediator : HButtonMediator<ChallengesButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick()
        {
            windowFactory.CreateWindow<ChallengesWindow>().Show();
        }
    }
}
