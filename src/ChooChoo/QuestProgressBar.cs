/*
 * Drives one popup window that shows quest progress in two modes. Compact mode (Show) sets the
 * texts and tweens the bar, then either closes on a timer or waits for the next game start. Full
 * mode (ShowFullWindow) adds the streak dot row and a delayed confirm button.
 * ShowWindowWithTransition runs a coroutine that marks the finished quest, then either retitles
 * the window for the next quest or turns the button into a claim. Hide branches on the button
 * text: a claim plays the award feedback and reopens the window for the next streak, while any
 * other press just closes it. Show, ShowFullWindow, Hide and ShowWindowWithNewStreak catch any
 * exception and fall back to Disable.
 */
using System.Collections;
using UnityEngine;
using CalsaLio.Windows;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using ChooChoo.Audio;
using ChooChoo.QuestSystem;
using static ChooChoo.CustomAnalytics;


namespace ChooChoo
{
    public class QuestProgressBar : Window
    {
        [SerializeField] private float heightSmall = 50f;
        [SerializeField] private float heightFull;
        /// <summary>
        /// These are the bar size bounds used by SetWidth: progress 0 maps to minX and 1 maps to
        /// maxX, and the result is applied to the bar's sizeDelta.y.
        /// </summary>
        [SerializeField] private float maxX;
        [SerializeField] private float minX;
        [Header("ProgressBar")]
        [SerializeField] private RectTransform bar = null;

        [Header("Confirm button")]
        [SerializeField] private TextMeshProUGUI buttonConfirm = null;
        [SerializeField] private PopupConfirmButton confirmButton = null;
        [SerializeField] private Color buttonConfirmClaimColor;
        [SerializeField] private Color buttonConfirmDefaultColor;
        [SerializeField] private string buttonClaimText = "CLAIM";
        [SerializeField] private string buttonOkText = "OK";
        /// <summary>
        /// Wait before the bar tween starts, used only when animating.
        /// </summary>
        [SerializeField] private float animationDelay = 0f;
        /// <summary>
        /// Seconds until a compact window hides itself; zero or less turns the timer off.
        /// </summary>
        [SerializeField] private float autoCloseAfter = 0f;

        [SerializeField] private GameObject rewardClaimedGlow = null;
        [SerializeField] private Text windowMessage = null;
        [SerializeField] private Text windowTitle = null;
        [SerializeField] private Text awardName = null;
        
        private Animator windowTitleAnim = null;
        private ProgressWindowDots progressWindowDots = null;
        private QuestRewardIcon questRewardIcon = null;
        private RewardTitle rewardTitle = null;
        private GameObject buttonConfirmObject = null;
        /// <summary>
        /// The award shown after a claim. The coroutine's claim path fills it and
        /// ShowWindowWithNewStreak reads it.
        /// </summary>
        private Sprite currentAwardIcon;
        private string currentAwardName;
        /// <summary>
        /// Set only on the claim path. ShowWindowWithNewStreak uses it and then clears it, so each
        /// claim reopens the window once.
        /// </summary>
        private QuestDetails nextStreakQuest;
        private string nextAwardName;
        private QuestPopUp questPopUp;
        private RectTransform rect;
        private QuestController questController;

        private void Awake()
        {
            // The include-inactive flag matters because Show deactivates the dots' parent, and the
            // lookup must still find them.
            progressWindowDots = gameObject.GetComponentInChildren<ProgressWindowDots>(true);
            windowTitleAnim = windowTitle.gameObject.GetComponent<Animator>();
            questRewardIcon = gameObject.GetComponentInChildren<QuestRewardIcon>();
            rewardTitle = gameObject.GetComponentInChildren<RewardTitle>();
            // The text's parent is the button object, so toggling it hides the whole button.
            buttonConfirmObject = buttonConfirm.transform.parent.gameObject;
            questPopUp = gameObject.GetComponentInParent<QuestPopUp>();
            rect = gameObject.GetComponent<RectTransform>();
        }

        private void Start()
        {
            // Supplies the streak index sent with analytics in the coroutine and in Hide.
            questController = FindObjectOfType<QuestController>();
        }

        public void Show(string title, string message, float progress, string awardName, bool animate = true, bool autoClose = true)
        {
            try
            {
                rewardClaimedGlow.SetActive(false);
                confirmButton.SetOkColor();

                windowTitle.text = title;
                windowMessage.text = message;
                this.awardName.text = awardName;


                // Compact windows close on a timer. Otherwise the window stays open until the next
                // game start fires Hide, subscribed once however often the window shows.
                if (autoClose && autoCloseAfter > 0)
                {
                    Invoke(nameof(Hide), autoCloseAfter);
                }
                else
                {
                    GameController.Instance.OnGameStart -= this.Hide;
                    GameController.Instance.OnGameStart += this.Hide;
                }

                SetWidth(progress, animate);

                // Compact mode hides the dot row; ShowFullWindow turns it back on after calling
                // this.
                progressWindowDots.transform.parent.gameObject.SetActive(false);

                AnimateShow();
            }
            catch
            {
                // Any failure while showing closes the window and its background instead of
                // leaving it half set up.
                this.Disable();
            }
        }
        public void ShowFullWindow(string title, string message, float progress, int questsCount, int questsCompleted, string awardName, bool animate = true, bool autoClose = true)
        {
            try
            {
                // Show runs first, so the full-mode steps below override its setup, including the
                // hidden dot row.
                Show(title, message, progress, awardName, animate, autoClose);
                ToggleConfirmButton(false);
                // Keeps the button hidden for two seconds after opening.
                Invoke(nameof(ShowConfirmButton), 2f);
                progressWindowDots.transform.parent.gameObject.SetActive(true);
                // StreakGoal is one less than the number of quests in the streak, so one is added
                // back. A streak of 5 quests passes 4 and gets 5 dots.
                progressWindowDots.Init(questsCount + 1, questsCompleted);
            }
            catch
            {
                this.Disable();
            }
        }

        public void ShowWindowWithTransition(QuestDetails previousQuest, QuestDetails currentQuest,
                                             Sprite currentAwardIcon, string currentAwardName,
                                             Sprite nextAwardIcon, string nextAwardName)
        {
            // Runs as a coroutine because the sequence waits two seconds partway through, so this
            // object must be active when called.
            StartCoroutine(FullWindowAnimationSequence(previousQuest, currentQuest,
                                                       currentAwardIcon, currentAwardName,
                                                       nextAwardIcon, nextAwardName));
        }

        private void ToggleConfirmButton(bool isVisible)
        {
            buttonConfirmObject.SetActive(isVisible);
        }

        private void ShowConfirmButton()
        {
            ToggleConfirmButton(true);
        }

        private IEnumerator FullWindowAnimationSequence(QuestDetails previousQuest, QuestDetails currentQuest,
                                                        Sprite currentAwardIcon, string currentAwardName,
                                                        Sprite nextAwardIcon, string nextAwardName)
        {
            // previousQuest is always dereferenced and must not be null; currentQuest may be null
            // when no quest follows.
            bool nextStreakAvailable = false;
            if (currentQuest != null && currentQuest.StreakProgress == previousQuest.StreakProgress)
            {
                questRewardIcon.ReplaceImage(nextAwardIcon);
            }
            // When no current award is given, the next award's icon and name are used so the title
            // and icon are still filled.
            if (currentAwardIcon == null || currentAwardName == null)
            {
                currentAwardIcon = nextAwardIcon;
                currentAwardName = nextAwardName;
            }
            // Opens the full window on the finished quest with a full bar, without animation and
            // without auto close, so it stays open until Hide.
            ShowFullWindow(previousQuest.Name, "COMPLETED!", 1f, previousQuest.StreakGoal, previousQuest.StreakProgress, currentAwardName, animate: false, autoClose: false);
            ToggleConfirmButton(false);
            // A missing next quest, or a lower streak position, means the streak has ended and its
            // award can be claimed; otherwise the next quest is in the same streak. For example,
            // previous at position 4 and current at 0 is a claim.
            if (currentQuest == null || currentQuest.StreakProgress < previousQuest.StreakProgress)
            {
                nextStreakAvailable = true;
                // Hide compares this text with buttonClaimText to decide whether a press is a
                // claim.
                buttonConfirm.text = buttonClaimText;
                confirmButton.SetClaimColor();
                nextStreakQuest = currentQuest;
                this.nextAwardName = nextAwardName;
            }

            if (currentQuest == null || currentQuest.StreakProgress < previousQuest.StreakProgress)
            {
                //claim window
                this.currentAwardIcon = nextAwardIcon;
                this.currentAwardName = nextAwardName;
                questRewardIcon.ReplaceImage(currentAwardIcon);
                rewardTitle.SetTitle(currentAwardName);
            }
            else
            {
                //display next train window
                rewardTitle.SetTitle(nextAwardName);
                questRewardIcon.ReplaceImage(nextAwardIcon);
            }

            // Gives the window time to appear before the dot and pointer change.
            yield return new WaitForSeconds(2f);

            // Lights the finished quest's dot and slides the pointer one dot further. With 5 dots
            // and a previous position of 4, dot 4 lights, and the move to 5 is logged and skipped.
            progressWindowDots.LighUpDot(previousQuest.StreakProgress);
            progressWindowDots.MovePointerToDotSmooth(previousQuest.StreakProgress + 1);
            ToggleConfirmButton(true);

            // On the claim path the sequence ends here and waits for the button, which leads to
            // Hide.
            if (nextStreakAvailable)
                yield break;

            // Only the next-quest path reaches this point, so currentQuest is non-null here. The
            // window switches to the new quest with an empty bar.
            Goal.GoalScreenShown(questController.QuestStatus.QuestStreakIndex, currentQuest.QuestLevel, currentQuest.QuestGoal);
            windowTitle.text = currentQuest.Name;
            windowTitleAnim.Play("QuestTitleChanged");
            SetWidth(0f, false);
            windowMessage.text = "0/" + currentQuest.QuestGoal;
        }

        private void SetWidth(float percent, bool animate = true)
        {
            // Progress outside the range is pinned to 0..1, so a ratio above 1 still just fills
            // the bar.
            percent = Mathf.Clamp01(percent);

            float tweenDuration = animate ? 0.7f : 0;
            // The first tween goes from the current size to itself and only serves as a delay of
            // animationDelay; its completion starts the real tween. For example, minX 20, maxX 420
            // and percent 0.5 give a height of 220. Without animation both durations are zero.
            bar.DOSizeDelta(bar.sizeDelta, animate ? animationDelay : 0).OnComplete(() =>
                bar.DOSizeDelta(new Vector2(bar.sizeDelta.x, percent * (maxX - minX) + minX), tweenDuration).SetEase(Ease.InOutFlash)
            );
        }

        public void Hide()
        {
            try
            {
                // Only the coroutine's claim path sets the claim label, and
                // ShowWindowWithNewStreak resets it to the OK label, so this test separates a
                // claim press from a normal one.
                if (buttonConfirm.text == buttonClaimText)
                {
                    rewardClaimedGlow.SetActive(true);
                    AudioController.Instance.PlaySound(SoundType.AwardGranted);
                    // The steps are staged: the hide animation at 1 s, deactivation that keeps the
                    // background at 1.8 s, and the next-streak window at 2 s.
                    Invoke(nameof(AnimateHide), 1.0f); 
                    Invoke(nameof(DisableWithoutBackground), 1.8f);
                    Invoke(nameof(ShowWindowWithNewStreak), 2f);
                    Goal.RewardClaimClicked(questController.QuestStatus.QuestStreakIndex);
                    ToggleConfirmButton(false);
                }
                else
                {
                    Goal.GoalScreenOk();
                    AnimateHide();
                    Invoke(nameof(Disable), .3f);
                }
            }
            catch
            {
                this.Disable();
            }

            // Runs on every path, including after a caught exception.
            ToggleConfirmButton(false);
        }

        private void ShowWindowWithNewStreak()
        {
            try
            {
                // With no stored next quest, the label is reset so the next press is not treated
                // as a claim, and the window closes.
                if (nextStreakQuest == null)
                {
                    Debug.Log("No nextStreakQuest for new quest window after reward claim");
                    buttonConfirm.text = buttonOkText;
                    Disable();
                    return;
                }
                ToggleConfirmButton(false);
                // Reactivates the object that DisableWithoutBackground turned off.
                gameObject.SetActive(true);
                // Init appends dots, so the old streak's dots are removed first.
                progressWindowDots.ClearDots();
                rewardTitle.SetTitle(currentAwardName);
                ShowFullWindow(nextStreakQuest.Name, "0/" + nextStreakQuest.StreakGoal, 0f, nextStreakQuest.StreakGoal, nextStreakQuest.StreakProgress, nextAwardName, false, false);
                // Replaces the message set by ShowFullWindow with the quest's own goal, so it
                // reads 0/goal for the first quest.
                windowMessage.text = "0/" + nextStreakQuest.QuestGoal;

                // Cleared so a later Hide cannot reopen the same streak window.
                nextStreakQuest = null;
                nextAwardName = string.Empty;

                buttonConfirm.text = buttonOkText;
                // Uses the award stored on the coroutine's claim path.
                questRewardIcon.ReplaceImage(currentAwardIcon);
                progressWindowDots.MovePointerToDot(0);
                AnimateShow();
                Invoke(nameof(ShowConfirmButton), 2f);
            }
            catch
            {
                this.Disable();
            }
        }

        private void DisableWithoutBackground()
        {
            // Leaves the background up across the gap before the next-streak window opens.
            gameObject.SetActive(false);
        }

        private void Disable()
        {
            // Needs the QuestPopUp that Awake found above this object.
            questPopUp.ToggleBackground(false);
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            try
            {
                // Any exception during teardown is swallowed.
                GameController.Instance.OnGameStart -= this.Hide;
            }
            catch
            {

            }
        }
    }
}
