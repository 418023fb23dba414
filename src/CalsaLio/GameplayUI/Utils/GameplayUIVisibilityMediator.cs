/*
 * Shows or hides one UI element as the game moves between states. On register, it loads the
 * visibility config, looks up this element's entry by type, and subscribes to game and challenge
 * signals. Each signal selects one flag from the entry: start screen, gameplay, pause, continue,
 * result or level result. The element is shown only if that flag is true and onboarding allows its
 * type. Challenge start and finish switch which set of flags the entry returns.
 */
using System;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Config;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Utils
{
	public class GameplayUIVisibilityMediator : HMediator<GameplayUIVisibility>
	{
		#region Dependencies

		[Inject] private GameStartSignal gameStart = null;
		[Inject] private GameContinueSignal gameContinue = null;
		[Inject] private GameRestartSignal gameRestart = null;
		[Inject] private OnContinueStartSignal continueStartSignal = null;
		[Inject] private GamePauseSignal gamePause = null;
		[Inject] private GameResumeSignal gameResume = null;
		[Inject] private GameEndSignal gameEnd = null;
		[Inject] private OnChallengeStartedSignal challengeStart = null;
		[Inject] private ChallengeCompleteOkClickSignal challengeComplete = null;
		[Inject] private ChallengeFailOkClickSignal challengeFail = null;
		[Inject] private OnChallengeCanceledSignal challengeCancel = null;
		[Inject] private EndLevelSignal endLevelSignal = null;
		[Inject] private NewLevelSignal newLevelSignal = null;
		[Inject] private IConfigService configService = null;
		[Inject] private IOnboardingModel onboardingModel = null;
		

		#endregion
		
		/// <summary>
		/// Kept so that OnRemove can unsubscribe from the config's OnChanged event.
		/// </summary>
		private GameplayUIVisibilityConfig uiVisibilityConfig = null;
		/// <summary>
		/// This element's entry in the config; when it is null at register, no signal listeners are
		/// added.
		/// </summary>
		private GameplayUIElementVisibilityData elementVisibility = null;
		/// <summary>
		/// Set by a challenge start and cleared by complete, fail or cancel; it selects which flag
		/// set VisibilityData reads.
		/// </summary>
		private bool isInChallenge = false;
		
		/// <summary>
		/// The entry is read on every access, so a config change or challenge switch takes effect
		/// at the next signal without resubscribing.
		/// </summary>
		private VisibilityData VisibilityData => elementVisibility.GetData(isInChallenge);
		
		public override void OnRegister()
		{
			uiVisibilityConfig = configService.GetConfig<GameplayUIVisibilityConfig>();
			uiVisibilityConfig.OnChanged += OnConfigChanged;
			// Called directly once so the entry is loaded before the null check below; later
			// changes arrive through the same handler.
			OnConfigChanged(uiVisibilityConfig);

			// Listeners are added only here, so an element with no entry at register never reacts
			// to signals, even if a later config change supplies one.
			if (elementVisibility == null)
			{
				return;
			}
			AddGameSignalsListeners();
			AddChallengesSignalsListeners();
		}

		private void Start()
		{
			// Runs after OnRegister; elements with no visibility entry in config are left as they are.
			if (elementVisibility == null)
			{
				return;
			}
			SetVisibilityForCondition(VisibilityData.IsVisibleStartScreen);
		}

		private void AddChallengesSignalsListeners()
		{
			challengeStart.AddListener(OnChallengeStart);
			challengeComplete.AddListener(OnChallengeFinish);
			challengeFail.AddListener(OnChallengeFinish);
			challengeCancel.AddListener(OnChallengeCanceled);
		}

		private void ApplyNewConfig(GameplayUIVisibilityConfig config)
		{
			// Replaces the entry with the one matching this view's type in the given config.
			elementVisibility = config.GetElementVisibilityByType(View.Type);
		}
		/// <summary>
		/// The cast expects the changed config to be the GameplayUIVisibilityConfig this handler
		/// was subscribed on.
		/// </summary>
		private void OnConfigChanged(AbstractConfig config) => ApplyNewConfig((GameplayUIVisibilityConfig) config);

		private void OnChallengeStart(string challengeId)
		{
			// The flag is set before OnGameStart, so the gameplay flag is read from the challenge
			// set.
			isInChallenge = true;
			OnGameStart();
		}

		/// <summary>
		/// Complete and fail only clear the flag and change no visibility; the next game signal
		/// reads from the normal set.
		/// </summary>
		private void OnChallengeFinish() => isInChallenge = false;
		
		private void OnChallengeCanceled(string challengeId)
		{
			// The flag is cleared first, so the start-screen flag below comes from the normal set,
			// not the challenge set.
			OnChallengeFinish();
			SetVisibilityForCondition(VisibilityData.IsVisibleStartScreen);
		}
		
		private void AddGameSignalsListeners()
		{
			gameStart.AddListener(OnGameStart);
			gameContinue.AddListener(OnGameContinue);
			gameRestart.AddListener(OnGameRestart);
			continueStartSignal.AddListener(OnContinueStart);
			gamePause.AddListener(OnGamePause);
			gameResume.AddListener(OnGameResume);
			gameEnd.AddListener(OnGameEnd);
			endLevelSignal.AddListener(OnEndLevel);
			newLevelSignal.AddListener(OnNewLevel);
		}

		private void OnGameStart()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleGameplay);
		}

		private void OnGamePause()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleDuringPause);
		}

		private void OnContinueStart()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleContinueScreen);
		}

		private void OnGameContinue()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleGameplay);
		}

		private void OnGameRestart()
		{
			// A restart returns to the start-screen flag, while continue, resume and new level
			// return to the gameplay flag.
			SetVisibilityForCondition(VisibilityData.IsVisibleStartScreen);
		}

		private void OnGameResume()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleGameplay);
		}

		private void OnGameEnd()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleResult);
		}

		private void OnEndLevel()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleLevelResult);
		}

		private void OnNewLevel()
		{
			SetVisibilityForCondition(VisibilityData.IsVisibleGameplay);
		}

		/// <summary>
		/// The result is the selected flag combined with onboarding's permission. For example,
		/// IsVisibleGameplay true with CanShow false gives false, so the element hides; only true
		/// with true shows it.
		/// </summary>
		private void SetVisibilityForCondition(Boolean condition)
		{
			condition &= onboardingModel.CanShow(View.Type);
			if (condition)
			{
				View.Show();
			}
			else
			{
				View.Hide();
			}
		}
		
		/// <summary>
		/// Removes every signal listener that register may have added, and the config handler only
		/// if the config was fetched.
		/// </summary>
		public override void OnRemove()
		{
			RemoveGameSignalsListeners();
			RemoveChallengesSignalsListeners();
			if (uiVisibilityConfig != null)
			{
				uiVisibilityConfig.OnChanged -= OnConfigChanged;
			}
		}

		private void RemoveGameSignalsListeners()
		{
			gameStart.RemoveListener(OnGameStart);
			gameContinue.RemoveListener(OnGameContinue);
			gameRestart.RemoveListener(OnGameRestart);
			continueStartSignal.RemoveListener(OnContinueStart);
			gamePause.RemoveListener(OnGamePause);
			gameResume.RemoveListener(OnGameResume);
			gameEnd.RemoveListener(OnGameEnd);
			endLevelSignal.RemoveListener(OnEndLevel);
			newLevelSignal.RemoveListener(OnNewLevel);
		}
		
		private void RemoveChallengesSignalsListeners()
		{
			challengeStart.RemoveListener(OnChallengeStart);
			challengeComplete.RemoveListener(OnChallengeFinish);
			challengeFail.RemoveListener(OnChallengeFinish);
			challengeCancel.RemoveListener(OnChallengeCanceled);
		}

	}
}
