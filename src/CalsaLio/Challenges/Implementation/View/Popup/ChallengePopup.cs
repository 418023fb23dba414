using CalsaLio.Windows;
using TMPro;
using UnityEngine;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    /// <summary>
    /// Popup of one challenge, showing the content of its state; set up before it starts.
    /// </summary>
    public class ChallengePopup : Window
    {
        /// <summary>
        /// One content object per ChallengePopupState, in the enum's order.
        /// </summary>
        [SerializeField] private GameObject[] stateContents;
        [SerializeField] private TMP_Text text;

        public ChallengePopupState ActiveState { get; private set; }
        public string ChallengeId { get; private set; }

        /// <summary>
        /// Also hands the challenge id to every popup button, shown or not.
        /// </summary>
        public void Init(ChallengePopupState state, string challengeId, string message)
        {
            ActiveState = state;
            ChallengeId = challengeId;
            for (int i = 0; i < stateContents.Length; i++)
            {
                stateContents[i].SetActive(i == (int)state);
            }

            text.text = message;
            foreach (ChallengePopupButtonBase button in GetComponentsInChildren<ChallengePopupButtonBase>(true))
            {
                button.ChallengeId = challengeId;
            }
        }
    }
}
