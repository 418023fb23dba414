/*
 * Shows one leaderboard row. Awake sets the place label and the first-place trophy once, from the
 * row's position among its siblings. Refresh then fills in the nickname, avatar, score and
 * current-player marker from an entry.
 */
using CalsaLio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeView : strange.extensions.mediation.impl.View
    {
        [SerializeField]
        private GameObject trophy;
        [SerializeField]
        private GameObject currentPlayerSign;
        [SerializeField]
        private Image avatarImage;
        [SerializeField]
        private TMP_Text placeField;
        [SerializeField]
        private TMP_Text nicknameField;
        [SerializeField]
        private TMP_Text scoreField;

        public LeaderboardNodeView()
        {

        }

        /// <summary>
        /// The place comes from the sibling index, so row order in the hierarchy decides which
        /// entry a row shows: the first sibling has place 1 and index 0.
        /// </summary>
        public int Index => Place - 1;
        /// <summary>
        /// Sibling index 0 gives place 1.
        /// </summary>
        private int Place => transform.GetSiblingIndex() + 1;

        protected override void Awake()
        {
            base.Awake();

            // The place is written only here, so moving the row after Awake does not update its
            // label, while Index follows the new position.
            SetPlace(Place);
        }

        public void Refresh(LeaderboardNodeData data, Sprite avatarSprite)
        {
            SetNickname(data.Nickname);
            SetAvatar(avatarSprite);
            SetScore(data.Score);
            SetMyNode(data.IsMyNode);
        }

        private void SetPlace(int place)
        {
            // The trophy shows only for place 1.
            trophy.SetActive(place == 1);
            placeField.text = NumbersUtils.AddOrdinal(place);
        }

        private void SetNickname(string nickname)
        {
            nicknameField.text = nickname;
        }

        private void SetAvatar(Sprite sprite)
        {
            avatarImage.sprite = sprite;
        }

        private void SetScore(long score)
        {
            // The "0" format prints the whole number with no group separators, for example 12345
            // gives "12345".
            scoreField.text = score.ToString("0");
        }

        private void SetMyNode(bool isMyNode)
        {
            currentPlayerSign.SetActive(isMyNode);
        }
    }
}
