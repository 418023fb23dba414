/*
 * Registers mediators: the current-avatar image gets its updating mediator, and each choose-avatar
 * button gets both the selection mediator and a button sound mediator.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Profile.Avatars
{
    public class BindAvatarsWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CurrentAvatarView>().ToMediator<CurrentAvatarMediator>();

            mediationBinder.BindView<ChooseAvatarButton>().ToMediator<ChooseAvatarMediator>().ToMediator<HButtonSoundMediator>();
        }
    }
}
