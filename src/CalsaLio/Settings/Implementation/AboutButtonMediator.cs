/*
 * Creates and shows a new about window through the window factory each time the about button is
 * clicked.
 */
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings.Implementation
{
    public class AboutButtonMediator : HButtonMediator<AboutButton>
    {
        [Inject] 
        private WindowFactory windowFactory;
        protected override void OnClick()
        {
            windowFactory.CreateWindow<AboutWindow>().Show();
        }
    }
}
