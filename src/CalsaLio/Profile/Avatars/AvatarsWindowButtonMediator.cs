/*
 * On click, gets an AvatarsWindow from the window factory, prepared by AvatarsWindowConstructor so
 * its avatar count is set, and shows it.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindowButtonMediator : HButtonMediator<AvatarsWindowButton>
    {
        [Inject]
        private WindowFactory windowFactory;

        protected override void OnClick()
        {
            windowFactory.CreateWindow<AvatarsWindow, AvatarsWindowConstructor>().Show();
        }
    }
}
