/*
 * Binds the close-application button view to two mediators: one that quits the application and one
 * that plays the button sound.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Quit
{
    public class BindQuitWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder
                .BindView<CloseApplicationButton>()
                .ToMediator<CloseApplicationButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
