/*
 * Ties each avatar button to the profile. On register it takes its sprite by sibling-index id and
 * shows the frame if that id is the saved avatar. A click saves the id, and the avatar-changed
 * signal then updates the frame on every registered button.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class ChooseAvatarMediator : HButtonMediator<ChooseAvatarButton>
    {
        [Inject]
        private IProfileModel profile;

        [Inject]
        private AvatarsFactory avatarsFactory;

        public override void OnRegister()
        {
            base.OnRegister();

            profile.OnAvatar.AddListener(OnChangeCurrentAvatar);

            ConstructButton();
        }

        private void ConstructButton()
        {
            Sprite avatarSprite = avatarsFactory.GetAvatar(View.AvatarId);

            View.SetSprite(avatarSprite);

            OnChangeCurrentAvatar(profile.Avatar);
        }

        private void OnChangeCurrentAvatar(int avatarId) => View.IsCurrent = avatarId == View.AvatarId;

        protected override void OnClick() => profile.Avatar = View.AvatarId;

        public override void OnRemove()
        {
            base.OnRemove();

            // Unsubscribing on remove keeps a destroyed button from receiving later avatar
            // changes.
            profile.OnAvatar.RemoveListener(OnChangeCurrentAvatar);
        }
    }
}
