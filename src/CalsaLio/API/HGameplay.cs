/*
 * Gameplay facade that forwards game flow, score, custom save data, audio, letter collection and
 * challenge calls to injected models and signals. Calls from the game either set a model value or
 * dispatch a signal handled elsewhere. In the other direction, five internal signals (continue,
 * pause, resume, game end, challenge started) are relayed as public events. Listeners are added in
 * the constructor and removed in Dispose, and each relay logs subscriber exceptions instead of
 * letting them escape into the signal.
 */
using System;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Audio.API;
using CalsaLio.Challenges.API;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.framework.api;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace CalsaLio.API
{
    public class HGameplay : IDisposable
    {
        private readonly IAudioPlayerModel audioPlayer;
        private readonly ICustomSaveModel customSaveModel;
        private readonly IScoreModel scoreModel;
        private readonly IGameEndModel gameEndModel;
        private readonly ILetterQuestModel lettersModel;
        private readonly ISessionStatistics sessionStatistics;
        private readonly InterstitialsDisplayModel interstitialsDisplayModel;
        
        /// <summary>
        /// This class only dispatches the start, best-score, new-level, end-level, level-change,
        /// challenge-complete and challenge-fail signals. It only listens to continue, pause,
        /// resume, end and challenge-started.
        /// </summary>
        private readonly GameStartSignal gameStartSignal;
        private readonly GameEndSignal gameEndSignal;
        private readonly UpdateBestScoreSignal updateBestScoreSignal;
        private readonly GameContinueSignal gameContinueSignal;
        private readonly GamePauseSignal gamePauseSignal;
        private readonly GameResumeSignal gameResumeSignal;
        private readonly NewLevelSignal newLevelSignal;
        private readonly EndLevelSignal endLevelSignal;
        private readonly CurrentLevelChangeSignal currentLevelChangeSignal;
        private readonly OnChallengeStartedSignal onChallengeStartedSignal;
        private readonly ChallengeCompleteSignal challengeCompleteSignal;
        private readonly ChallengeFailSignal challengeFailSignal;

        /// <summary>
        /// The five AddListener calls here must stay paired with the RemoveListener calls in
        /// Dispose, or a facade replaced by HApi.Init keeps relaying signals.
        /// </summary>
        public HGameplay(IInstanceProvider instanceProvider)
        {
            audioPlayer = instanceProvider.GetInstance<IAudioPlayerModel>();
            customSaveModel = instanceProvider.GetInstance<ICustomSaveModel>();
            scoreModel = instanceProvider.GetInstance<IScoreModel>();
            gameEndModel = instanceProvider.GetInstance<IGameEndModel>();
            lettersModel = instanceProvider.GetInstance<ILetterQuestModel>();
            sessionStatistics = instanceProvider.GetInstance<ISessionStatistics>();
            interstitialsDisplayModel = instanceProvider.GetInstance<InterstitialsDisplayModel>();
            gameStartSignal = instanceProvider.GetInstance<GameStartSignal>();
            updateBestScoreSignal = instanceProvider.GetInstance<UpdateBestScoreSignal>();
            newLevelSignal = instanceProvider.GetInstance<NewLevelSignal>();
            endLevelSignal = instanceProvider.GetInstance<EndLevelSignal>();
            currentLevelChangeSignal = instanceProvider.GetInstance<CurrentLevelChangeSignal>();

            challengeCompleteSignal = instanceProvider.GetInstance<ChallengeCompleteSignal>();
            challengeFailSignal = instanceProvider.GetInstance<ChallengeFailSignal>();

            gameContinueSignal = instanceProvider.GetInstance<GameContinueSignal>();
            gameContinueSignal.AddListener(ContinueGame);
            gamePauseSignal = instanceProvider.GetInstance<GamePauseSignal>();
            gamePauseSignal.AddListener(PauseGame);
            gameResumeSignal = instanceProvider.GetInstance<GameResumeSignal>();
            gameResumeSignal.AddListener(ResumeGame);
            gameEndSignal = instanceProvider.GetInstance<GameEndSignal>();
            gameEndSignal.AddListener(EndGame);
            
            onChallengeStartedSignal = instanceProvider.GetInstance<OnChallengeStartedSignal>();
            onChallengeStartedSignal.AddListener(StartChallenge);

        }

        /// <summary>
        /// Event with game pause state. <c>true</c> - game is paused, <c>false</c> - game resumed.
        /// </summary>
        [PublicAPI]
        public event UnityAction<bool> OnGamePause;
        
        /// <summary>
        /// Will be called after game continued after loss.
        /// </summary>
        [PublicAPI]
        public event UnityAction OnGameContinue;
        
        /// <summary>
        /// Raised with the challenge id carried by the challenge-started signal.
        /// </summary>
        [PublicAPI]
        public event UnityAction<string> OnChallengeStart;
        
        /// <summary>
        /// Raised whenever the game end signal fires, whichever code dispatched it.
        /// </summary>
        [PublicAPI]
        public event UnityAction OnGameEnd;

        /// <summary>
        /// Explicit implementation, reached through the IDisposable cast in HApi.Init; each removal
        /// mirrors one AddListener in the constructor.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HGameplay] Dispose");
            
            if(gameContinueSignal != null)
                gameContinueSignal.RemoveListener(ContinueGame);
            
            if(gamePauseSignal != null)
                gamePauseSignal.RemoveListener(PauseGame);

            if (gameResumeSignal != null)
                gameResumeSignal.RemoveListener(ResumeGame);

            if (gameEndSignal != null)
                gameEndSignal.RemoveListener(EndGame);

            if (onChallengeStartedSignal != null)
                onChallengeStartedSignal.RemoveListener(StartChallenge);
        }

        /// <summary>
        /// Start game. Can be called externally to start the game or in case if game over.
        /// </summary>
        [PublicAPI]
        public void StartGame()
        {
            gameStartSignal.Dispatch();
        }
        
        /// <summary>
        /// Ends game. Can be called externally to end the game if required.
        /// </summary>
        /// <param name="reason">Result of the game. For example: "Win" or "Map completed".</param>
        [PublicAPI]
        public void LoseGame(string reason = null)
        {
            // Goes through the game end model rather than the end signal; the reason, null by
            // default, is passed on unchanged.
            gameEndModel.TryEndGame(reason);
        }

        [PublicAPI]
        public T GetCustomSave<T>() where T : new()
        {
            // Without a save model this returns a new default T, which is why T needs a
            // parameterless constructor; nothing is stored in that case.
            return customSaveModel == null ? new T() : customSaveModel.GetCustom<T>();
        }

        [PublicAPI]
        public void SetCustomSave<T>(T save)
        {
            // Without a save model the value is dropped silently, matching the fallback in
            // GetCustomSave.
            if (customSaveModel != null)
            {
                customSaveModel.SetCustom(save);
            }
        }

        [PublicAPI]
        public void SetCurrentScore(int score)
        {
            // Does not change the best score; UpdateBestScore dispatches the signal for that
            // separately.
            scoreModel.CurrentScore = score;
        }

        [PublicAPI]
        public void UpdateBestScore()
        {
            updateBestScoreSignal.Dispatch();
        }

        [PublicAPI]
        public int GetBestScore()
        {
            // Returns 0 when no score model was provided.
            return scoreModel == null ? 0 : scoreModel.BestScore;
        }
        
        [PublicAPI]
        public AudioSource PlaySfx(AudioClip clip)
        {
            // Clip playback and the returned AudioSource come from the audio player model.
            return audioPlayer.PlaySfx(clip);
        }
        
        [PublicAPI]
        public AudioSource PlayMusic(AudioClip clip)
        {
            return audioPlayer.PlayMusic(clip);
        }
        
        // LETTER COLLECTION
        
        [PublicAPI]
        public bool TryGetLetter(out GameObject letterObject, Transform parent)
        {
            // The parent transform is passed to the letter quest model, and both the result and
            // the out object come from it unchanged.
            return lettersModel.TryGetLetterGameObject(out letterObject, parent);
        }

        [PublicAPI]
        public void CollectLetter(char letter)
        {
            // Every letter collected through this API passes false as the model's second argument.
            lettersModel.CollectLetter(letter, false);
        }

        /// <summary>
        /// Pause and resume share OnGamePause, sending true here and false in ResumeGame.
        /// </summary>
        private void PauseGame()
        {
            try
            {
                OnGamePause.Dispatch(true);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void ResumeGame()
        {
            try
            {
                OnGamePause.Dispatch(false);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }
        
        private void ContinueGame()
        {
            try
            {
                // Raised only from the continue signal; StartGame does not raise it.
                OnGameContinue.Dispatch();
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void EndGame()
        {
            try
            {
                OnGameEnd.Dispatch();
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }
        
        [PublicAPI]
        public void NewLevel(UnityAction startNewLevelAction)
        {
            // The new level starts only inside the callback given to the ad model for the Restart
            // placement. If that callback is never invoked, neither the new-level signal nor
            // startNewLevelAction runs.
            interstitialsDisplayModel.TryShowAd(
                Ads.API.Data.AdPlacement.Restart,
                () =>
                {
                    StartNewLevel(startNewLevelAction);
                });
        }
        
        private void StartNewLevel(UnityAction startNewLevelAction)
        {
            // The signal goes out before the caller's action, so its handlers run before the
            // caller sets up the level.
            newLevelSignal.Dispatch();
            startNewLevelAction.Dispatch();
        }
        
        /// <summary>
        /// Stop level.
        /// </summary>
        [PublicAPI]
        public void EndLevel()
        {
            endLevelSignal.Dispatch();
        }
        
        /// <summary>
        /// Change current level number.
        /// </summary>
        [PublicAPI]
        public void SetCurrentLevel(int level)
        {
            // The level number is not stored here; it is carried only by the signal.
            currentLevelChangeSignal.Dispatch(level);
        }
        
        [PublicAPI]
        public void SetCurrentStage(int stage)
        {
            // Unlike the level, the stage is written straight into session statistics with no
            // signal.
            sessionStatistics.CurrentStage = stage;
        }

        private void StartChallenge(string challengeId) {
            try {
                // Exceptions from subscribers are logged, as in the other relays.
                OnChallengeStart.Dispatch(challengeId);
            } catch (Exception e) {
                Debug.LogError(e);
            }
        }

        [PublicAPI]
        public void CompleteChallenge() {
            // Reports success through the signal without an id; which challenge it applies to is
            // not passed from here.
            challengeCompleteSignal.Dispatch();
        }

        [PublicAPI]
        public void FailChallenge(string failMessage = null) {
            // failMessage is dispatched as given and may be null.
            challengeFailSignal.Dispatch(failMessage);
        }
    }
}
