/*
 * Singleton that tracks whether a run has started and whether it is over, and announces both
 * through OnGameStart and OnGameOver. When UseHApi is set, it also reports the start and each loss
 * to HApi.Gameplay. A second controller destroys its own GameObject in Awake and leaves the first
 * as Instance. HApi's continue event is routed into GameOver(false), which clears the game-over
 * flag and raises OnGameOver(false).
 */
using CalsaLio.API;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Set by the first controller to run Awake; later controllers leave it unchanged.
        /// </summary>
        public static GameController Instance;

        public bool AutoStart;
        public BlockWorld CollisionBlock;

        public bool IsGameOver { get; private set; }
        public bool IsGameStarted { get; private set; }

        public UnityAction<bool> OnGameOver;
        public Action OnGameStart;

        public bool UseHApi = true;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                // Destroy takes effect later in the frame, so the duplicate still runs Init below.
                Destroy(gameObject);
            }

            Init();
        }

        private void Init()
        {
            IsGameOver = false;
            IsGameStarted = false;
        }

        private void Start()
        {
            HApi.Gameplay.OnGameContinue += OnContinue;
        }


        void OnDestroy()
        {
            HApi.Gameplay.OnGameContinue -= OnContinue;
        }

        private void OnContinue()
        {
            GameOver(false);
        }

        private IEnumerator StartAfterDelay()
        {
            yield return new WaitForSeconds(1);

            StartGame();
        }

        public void StartGame()
        {
            // IsGameStarted is only cleared by Init, so OnGameStart and HApi's StartGame fire at
            // most once per controller.
            if (IsGameStarted) return;

            if (OnGameStart != null)
                OnGameStart();

            if (UseHApi) HApi.Gameplay.StartGame();

            IsGameStarted = true;
        }

        public void GameOver(bool isGameOver, string levelCode = null)
        {
            // GhostMode blocks every state change. The equality check stops repeats, so two
            // GameOver(true) calls raise OnGameOver only once.
            if (Settings.Instance.DevMenu.GhostMode || IsGameOver == isGameOver) return;

            IsGameOver = isGameOver;

            // Only a loss is reported to HApi; clearing the flag through a continue reports
            // nothing.
            if (UseHApi && IsGameOver)
            {
                if (levelCode != null)
                    HApi.Gameplay.LoseGame(levelCode);
                else
                    HApi.Gameplay.LoseGame();
            }

            if (OnGameOver != null)
                OnGameOver(isGameOver);
        }
    }
}
