using CalsaLio.Strange;
using TMPro;
using UnityEngine;

namespace CalsaLio.Challenges.Implementation.View
{
    /// <summary>
    /// One challenge in the list, with a sign when it has been completed.
    /// </summary>
    public class ChallengeItemButton : HButton
    {
        [SerializeField] private TMP_Text label;
        [SerializeField] private GameObject completedSign;

        public string ChallengeId { get; private set; }

        public void Init(string challengeId, string text, bool isCompleted)
        {
            ChallengeId = challengeId;
            label.text = text;
            completedSign.SetActive(isCompleted);
        }
    }
}
