/*
 * Keeps the current-avatar image in step with the profile. On register it subscribes to avatar
 * changes and applies the saved avatar at once. Each later change looks up the new sprite, which
 * is null for ids past the sprite count.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class CurrentAvatarMediator : HMediator<CurrentAvatarView>
    {
        [Inject]
        private IProfileModel profile;

        [Inject]
        private AvatarsFactory avatarsFactory;

        public override void OnRegister()
        {
            profile.OnAvatar.AddListener(ChangeAvatarSprite);

            ChangeAvatarSprite(profile.Avatar);
        }

        private void ChangeAvatarSprite(int avatarID)
        {
            Sprite sprite = avatarsFactory.GetAvatar(avatarID);

            View.SetSprite(sprite);
        }

        public override void OnRemove()
        {
            profile.OnAvatar.RemoveListener(ChangeAvatarSprite);
        }
    }
}
