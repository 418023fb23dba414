/*
 * Binds the nickname input field to the profile: it shows the saved nickname, follows later
 * changes and saves edits.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Nicknames
{
    public class NicknameMediator : HMediator<NicknameView>
    {
        [Inject]
        private IProfileModel profile;

        public override void OnRegister()
        {
            SetNickname(profile.Nickname);

            profile.OnNickname.AddListener(SetNickname);

            View.OnInput += OnInput;
        }

        private void SetNickname(string nickname) => View.Nickname = nickname;

        private void OnInput(string nickname)
        {
            profile.Nickname = nickname;

            //Fix nickname format
            if (!nickname.Equals(profile.Nickname))
            {
                View.Nickname = profile.Nickname;
            }
        }

        public override void OnRemove()
        {
            profile.OnNickname.RemoveListener(SetNickname);

            View.OnInput -= OnInput;
        }
    }
}
