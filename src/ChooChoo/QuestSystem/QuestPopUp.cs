/*
 * Front end for the quest progress bar window. It chooses compact or full mode, turns the
 * background object on only for full windows, and switches the popup's vertical offset. Compact
 * calls turn progress into a fraction and hand it to QuestProgressBar.Show. Full calls open the
 * window with its dot row or start the transition sequence. Hide closes the window and its
 * background, and also runs on HApi's game continue event when HApi is in use.
 */
using UnityEngine;
using CalsaLio.API;

namespace ChooChoo.QuestSystem
{
    public class QuestPopUp : MonoBehaviour
    {
        [SerializeField] private QuestProgressBar questProgressBar = null;
        [SerializeField] private PopupBackground popupBackground = null;
        [SerializeField] private RectPositionChanger popupRectChanger = null;

        private QuestRewardIcon questRewardIcon = null;

        private void Awake()
        {
            // The bar starts hidden until one of the show methods activates it.
            questProgressBar.gameObject.SetActive(false);
            questRewardIcon = gameObject.GetComponentInChildren<QuestRewardIcon>();
        }

        private void Start()
        {
            if (GameController.Instance.UseHApi)
            {
                HApi.Gameplay.OnGameContinue += this.Hide;
            }
        }

        public void ShowSummaryCompact(QuestDetails questDetails, bool animate = true, bool autoClose = true)
        {
            ToggleBackground(false);
            // The float cast avoids integer division: progress 3 of goal 10 gives 0.3, not 0.
            this.ShowCompact(questDetails.Name, questDetails.QuestProgress + "/" + questDetails.QuestGoal,
                            (float)questDetails.QuestProgress / questDetails.QuestGoal, animate, autoClose);
        }
        
        public void ShowCompletedCompact(QuestDetails questDetails, bool autoClose = true)
        {
            ToggleBackground(false);
            // A completed quest always shows a full bar.
            this.ShowCompact(questDetails.Name, "COMPLETED!",
                            1, animate: true, autoClose: autoClose);
        }

        public void ShowFull(QuestDetails questDetails, Sprite awardIcon, string trainName, bool animate = true)
        {
            if (questProgressBar == null) return;
            ToggleBackground(true);
            questProgressBar.gameObject.SetActive(true);
            // autoClose is false, so the window waits for the game start or the button instead of
            // a timer.
            this.questProgressBar.ShowFullWindow(questDetails.Name, questDetails.QuestProgress + "/" + questDetails.QuestGoal,
                                                (float)questDetails.QuestProgress / questDetails.QuestGoal,
                                                questDetails.StreakGoal, questDetails.StreakProgress, trainName, animate, false);
            // Looked up again here because Awake deactivates the bar first, and
            // GetComponentInChildren without the include-inactive flag skips inactive children.
            if (questRewardIcon == null) questRewardIcon = gameObject.GetComponentInChildren<QuestRewardIcon>();
            
            questRewardIcon.ReplaceImage(awardIcon);
            questProgressBar.AnimateShow();
            popupRectChanger.UseYOffset(false);
        }

        public void ShowFullWithTransition(QuestDetails previousQuest, QuestDetails currentQuest,
                                           Sprite currentAwardIcon, string currentTrainName,
                                           Sprite nextAwardIcon, string nextTrainName)
        {
            if (questProgressBar == null) return;
            ToggleBackground(true);
            questProgressBar.gameObject.SetActive(true);
            // The bar is activated before this call because the call starts a coroutine on it.
            questProgressBar.ShowWindowWithTransition(previousQuest, currentQuest,
                                                      currentAwardIcon, currentTrainName,
                                                      nextAwardIcon, nextTrainName);
            popupRectChanger.UseYOffset(false);
        }

        private void ShowCompact(string title, string message, float progress, bool animate = true, bool autoClose = true)
        {
            if (questProgressBar == null) return;
            ToggleBackground(false);
            // Compact windows use the vertical offset; full windows switch it off.
            popupRectChanger.UseYOffset(true);
            questProgressBar.gameObject.SetActive(true);
            // Compact windows have no award name.
            this.questProgressBar.Show(title, message, progress, string.Empty, animate, autoClose);
            questProgressBar.AnimateShow();
        }

        public void Hide()
        {
            ToggleBackground(false);
            questProgressBar.gameObject.SetActive(false);
        }

        public void ToggleBackground(bool isActive)
        {
            popupBackground.gameObject.SetActive(isActive);
        }

        private void OnDestroy()
        {
            try
            {
                // Any exception during teardown is swallowed.
                HApi.Gameplay.OnGameContinue -= this.Hide;
            }
            catch
            {

            }
        }
    }
}
