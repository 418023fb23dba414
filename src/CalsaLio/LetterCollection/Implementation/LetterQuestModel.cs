/*
 * Central model of the letter quest. Init builds the word and letter state from configs and, only
 * when the quest is enabled, starts two timers and subscribes to game signals. The letter timer
 * counts down LetterData.TimeUntil and pauses with the game, while word-timer ticks check whether
 * a new word should start. TryGetLetter hands out the next expected letter, CollectLetter advances
 * progress and dispatches OnLetterCollectedSignal, and ClaimWord dispatches OnWordClaimedSignal.
 * Init must run before any other member, because WordData and LetterData stay null until it does.
 */
using System;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.LetterCollection.Implementation.Game;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
    [UsedImplicitly]
    public class LetterQuestModel : ILetterQuestModel
    {
        private const string KEY_BASE = "CalsaLio.Development.Letters";
        
        [Inject] private IConfigService configService;
        [Inject] private ILettersBonusModel lettersBonusModel;
        [Inject] private IChallengesModel challengesModel;
        
        [Inject] private GameContinueSignal onGameContinue;
        [Inject] private GamePauseSignal onGamePause;
        [Inject] private GameStartSignal onGameStart;
        
        [Inject] private OnLetterCollectedSignal onLetterCollected;
        [Inject] private OnWordClaimedSignal onWordClaimed;
        [Inject] private OnNextWordAvailableSignal onNextWordAvailable;
        [Inject] private GameEndSignal onGameEnd;
        
        [Inject] private NewLevelSignal onNewLevel;
        [Inject] private EndLevelSignal onLevelEnd;

        private LetterQuestConfig letterConfig;
        private LetterQuestAssetsConfig assetsConfig;
        private LetterQuestSharedConfig sharedConfig;

        private Timer letterTimer;
        private Timer wordTimer;

        /// <summary>
        /// Lifetime count of collected letters, stored under KEY_BASE plus the field name; nothing
        /// in this class resets it.
        /// </summary>
        private readonly IntPP lettersCollectedLifetime = new IntPP(KEY_BASE + nameof(lettersCollectedLifetime), 0);

        public bool IsEnabled => letterConfig.IsEnabled && lettersBonusModel.IsAnyRewardAvailable;
        public int LettersCollectedLifetime
        {
            get => lettersCollectedLifetime;
            private set => lettersCollectedLifetime.Value = value;
        }

        public IWordData WordData { get; private set; }
        public ILetterData LetterData { get; private set; }

        public void Init()
        {
            Debug.LogFormat("[LettersModel] initalizing...");
            
            letterConfig = configService.GetConfig<LetterQuestConfig>();
            assetsConfig = configService.GetConfig<LetterQuestAssetsConfig>();
            sharedConfig = configService.GetConfig<LetterQuestSharedConfig>();

            WordData = new WordData(letterConfig, sharedConfig);
            LetterData = new LetterData(letterConfig, WordData);
            
            // When the quest is disabled, no timers or listeners are created, so both countdowns
            // stay frozen at their stored values.
            if (!IsEnabled)
            {
                return;
            }
            
            letterTimer = new Timer();
            wordTimer = new Timer();
            letterTimer.Start();
            wordTimer.Start();
            
            // Pausing stops the letter countdown; continue, game start and a new level resume it.
            // Game end and level end reset the per-gameplay letter cap.
            onGamePause.AddListener(letterTimer.Pause);
            onGameContinue.AddListener(letterTimer.Resume);
            onGameStart.AddListener(letterTimer.Resume);
            onGameEnd.AddListener(ResetCollectedLettersCounter);
            onNewLevel.AddListener(letterTimer.Resume);
            onLevelEnd.AddListener(ResetCollectedLettersCounter);
            
            // Each tick subtracts the elapsed amount, and the setter clamps at 0, so the countdown
            // stops at zero instead of going negative.
            letterTimer.OnTimeTick += v => LetterData.TimeUntil -= v;
            wordTimer.OnTimeTick += TryRefreshWord;
        }

        public bool TryGetLetter(out char letter, bool force = false)
        {
            // No letter is handed out while the quest is off or a challenge is active; ' ' is only
            // a placeholder for the out value.
            if(!IsEnabled || challengesModel.IsChallengeActive)
            {
                letter = ' ';
                return false;
            }
            
            if (LetterData.IsGetAvailable(force))
            {
                letter = GetNextLetter();
                // Every letter handed out restarts the countdown at NextLetterTime, including
                // forced ones.
                LetterData.TimeUntil = letterConfig.LettersInfo.NextLetterTime;
                return true;
            }
            letter = ' ';
            return false;
        }

        public void CollectLetter(char letter, bool ignoreGameplayCount = false)
        {
            // Ignores any letter that is not the next expected one for the current word, or that
            // arrives after the word is complete.
            if (!LetterData.IsCollectionAvailable(letter))
            {
                return;
            }

            LetterData.Index++;
            // ignoreGameplayCount keeps the letter out of the per-gameplay cap that IsGetAvailable
            // checks.
            if (!ignoreGameplayCount)
            {
                LetterData.LettersCountDuringGameplay++;
            }
            WordData.CollectedString += letter; 
            LettersCollectedLifetime++;
            onLetterCollected.Dispatch(letter);
        }

        public void ClaimWord()
        {
            // The signal fires only when WordData accepts the claim.
            if (WordData.TryClaimWord())
            {
                onWordClaimed.Dispatch(WordData.CurrentWord);
            }
        }

        public bool TryGetLetterGameObject(out GameObject letterGameObject, Transform parent = null)
        {
            letterGameObject = null;
            // TryGetLetter is called without force, so the countdown and per-gameplay cap apply;
            // on success the prefab is created under parent with the collected background colour.
            if (TryGetLetter(out char letter))
            {
                var letterGameAsset = GameObject.Instantiate(assetsConfig.LetterGameAsset, parent);
                letterGameAsset.Letter = letter;
                letterGameAsset.BackgroundColor = assetsConfig.LetterVisualisation.CollectedBackground;
                letterGameObject = letterGameAsset.gameObject;
            }
            return letterGameObject != null;
        }
        
        /// <summary>
        /// Starts a new word only once the word countdown has run out: word state is refreshed,
        /// LetterData resets Index and the ad-letter count, and then listeners are notified.
        /// </summary>
        private void TryRefreshWord()
        {
            if (!IsEnabled || WordData.TimeUntil > 0)
            {
                return;
            }
            
            WordData.Refresh();
            LetterData.Refresh();
            onNextWordAvailable.Dispatch();
        }

        private void TryRefreshWord(int timeElapsed)
        {
            // Handler for word-timer ticks. It ignores the elapsed time and only refreshes when
            // there is no current word and the word countdown is at or below zero.
            if (string.IsNullOrEmpty(WordData.CurrentWord) && WordData.TimeUntil <= 0)
            {
                TryRefreshWord();
            }
        }

        private char GetNextLetter() {
            // If Index is past the end, the last letter is repeated; for example, "CAT" with Index
            // 3 returns 'T'.
            var index = LetterData.Index < WordData.CurrentWord.Length ? LetterData.Index : WordData.CurrentWord.Length - 1;
            return WordData.CurrentWord[index];
        }

        private void ResetCollectedLettersCounter()
        {
            LetterData.LettersCountDuringGameplay = 0;
        }
    }
}
