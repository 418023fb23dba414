/*
 * Singleton holding the run's score. AddScore maps silver and golden pickups to their configured
 * points and returns the amount added. Each addition may raise train speed through Settings and
 * shows the high-score message once after the stored best is passed. When HApi is in use, it also
 * reports the total and adds the same points as soft currency. The class also answers quest
 * progress and checks for changing level and showing the tutorial.
 */
using ChooChoo.Audio;
using ChooChoo.QuestSystem;
using UnityEngine;

namespace ChooChoo
{
    public class Score : MonoBehaviour, IQuestSubject
    {
        public static Score Instance;

        [Header("Score config")]
        public int ScoreSilver = 1;
        public int ScoreGolden = 2;
        public float ScoreInterval = 0.1f;

        public int CurrentScore;
        public int HighScore { get; private set; }
        private bool highScoreShown;

        public int GetCurrentProgress()
        {
            return CurrentScore;
        }

        private int baseScore;

        private void Awake()
        {
            // The first instance becomes Instance; a later one destroys its GameObject.
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(gameObject);
            }

            Init();
        }

        private void Init()
        {
            highScoreShown = false;

            if (GameController.Instance.UseHApi)
            {
                // Without HApi, HighScore stays 0.
                HighScore = CalsaLio.API.HApi.Gameplay.GetBestScore();
            }
        }

        public int AddScore(Modificator modificator)
        {
            switch (modificator)
            {
                case Modificator.ScoreSilver:
                    {
                        AddScore(ScoreSilver);
                        return ScoreSilver;
                    }

                case Modificator.ScoreGolden:
                    {
                        AddScore(ScoreGolden);
                        return ScoreGolden;
                    }

                default:
                    // Any other modificator adds nothing and returns 0.
                    Debug.Log("Score modificator not supported");
                    break;
            };

            return 0;
        }

        private void AddScore(int score)
        {
            CurrentScore += score;
            Settings.Instance.RaiseSpeedWithScore(CurrentScore);
            // Example: with HighScore 10, reaching 11 plays the sound and shows the message once;
            // highScoreShown keeps later additions quiet for the rest of the run.
            if (!highScoreShown && CurrentScore > HighScore && HighScore > 0)
            {
                // Dont trigger before high score is loaded from api
                AudioController.Instance.PlaySound(SoundType.HighScore);
                GUIController.Instance.ShowHighScoreMessage();
                highScoreShown = true;
            }

            if (GameController.Instance.UseHApi)
            {
                CalsaLio.API.HApi.Gameplay.SetCurrentScore(CurrentScore);
                // Soft currency grows by the points just added, not by the running total.
                CalsaLio.API.HApi.Economy.AddSoftCurrency(score);
            }
        }

        public void SetBaseScore(float score)
        {
            // The cast truncates, so 12.9 becomes 12.
            baseScore = (int)score;
        }

        public bool LevelCanBeChangedForScore(float levelScoreLimit)
        {
            // Example: base 40 plus current 10 against a limit of 50 returns true.
            return baseScore + CurrentScore >= levelScoreLimit;
        }

        public bool TutorialShouldBeShown()
        {
            if (Settings.Instance.DevMenu.AlwaysPlayTutorial)
                return true;

            // Example: with a threshold of 20, a high score of 15 shows the tutorial and 25 does
            // not.
            if (Settings.Instance.CustomConfig.TutorialShownUntilHighScore >= HighScore)
                return true;

            return false;
        }
    }
}
