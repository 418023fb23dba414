/*
 * Drives Time.timeScale: Start sets it to 1, game start sets it to 1, and when HApi is in use,
 * pause events switch it. For quests, it reports whole seconds since the level loaded.
 */
using ChooChoo.QuestSystem;
using UnityEngine;

namespace ChooChoo
{
    public class Timer : MonoBehaviour, IQuestSubject
    {
        public int GetCurrentProgress()
        {
            // Floors the value, so 12.7 seconds reports 12.
            return Mathf.FloorToInt(Time.timeSinceLevelLoad);
        }

        private void Start()
        {
            Time.timeScale = 1;
            GameController.Instance.OnGameStart += StartTime;

            if (GameController.Instance.UseHApi)
            {
                CalsaLio.API.HApi.Gameplay.OnGamePause += ToggleTime;
                CalsaLio.API.HApi.Gameplay.OnGameContinue += StopTime;
            }
        }

        private void ToggleTime(bool isPaused)
        {
            // A false flag sets timeScale to 1; true sets it to 0.
            if (!isPaused)
            {
                StartTime();
            }
            else
            {
                StopTime();
            }
        }

        public void StopTime()
        {
            Time.timeScale = 0;
        }

        public void StartTime()
        {
            Time.timeScale = 1;
        }

        private void OnDestroy()
        {
            CalsaLio.API.HApi.Gameplay.OnGamePause -= ToggleTime;
            CalsaLio.API.HApi.Gameplay.OnGameContinue -= StopTime;
        }
    }
}
