/*
 * Holds the challenge list read from the config, the one challenge currently running, and the
 * completed ids kept in player prefs. Init must run first: until then config is null, the list is
 * empty and IsEnabled is false, so Start does nothing. Start and Cancel dispatch signals; Complete
 * and Fail only change state, leaving the popup and what follows to the commands that call them.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Challenges.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Config;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Challenges.Implementation
{
    /// <summary>
    /// Challenges from the config; the active one lives for the run only, completed ids are saved.
    /// </summary>
    [UsedImplicitly]
    public class ChallengesModel : IChallengesModel
    {
        [Inject] private IConfigService configService;
        [Inject] private OnChallengeStartedSignal onChallengeStarted;
        [Inject] private OnChallengeCanceledSignal onChallengeCanceled;

        /// <summary>
        /// Completed ids persist across sessions under this key, with '\n' given as the separator.
        /// </summary>
        private readonly StringArrayPP completedIds = new StringArrayPP("CalsaLio.Challenges.Completed", '\n');
        private ChallengesConfig config;
        private List<ChallengeData> challenges = new List<ChallengeData>();

        /// <summary>
        /// A config that is missing or disabled, or one with an empty challenges list, turns the
        /// whole feature off.
        /// </summary>
        public bool IsEnabled => config != null && config.isEnabled && challenges.Count > 0;
        public int AllChallengesCount => challenges.Count;
        /// <summary>
        /// Counts only listed challenges whose ids are saved, so a saved id that is no longer in
        /// the config does not count; each call runs IsCompleted once per challenge.
        /// </summary>
        public int CompletedChallengesCount => challenges.Count(q => IsCompleted(q.ConfigData.Id));
        public bool IsChallengeActive => ActiveChallenge != null;
        public ChallengeData ActiveChallenge { get; private set; }

        public void Init()
        {
            config = configService.GetConfig<ChallengesConfig>();
            if (config != null)
            {
                // Index is the position in the config list; the window shows it one-based as the
                // item number.
                challenges = config.challenges.Select((q, i) => new ChallengeData(q, i)).ToList();
            }
        }

        /// <summary>
        /// Starting again while a challenge runs (a retry) restarts it; unknown ids are ignored.
        /// </summary>
        public void Start(string challengeId)
        {
            ChallengeData challenge = GetChallenge(challengeId);
            // If the id is not in the config or the feature is off, the current active challenge
            // stays as it was and no signal goes out.
            if (IsEnabled && challenge != null)
            {
                ActiveChallenge = challenge;
                onChallengeStarted.Dispatch(challengeId);
            }
        }

        public void Complete()
        {
            if (IsChallengeActive)
            {
                // Saved before the active challenge is cleared; with no challenge running,
                // Complete does nothing.
                completedIds.AddUnique(ActiveChallenge.ConfigData.Id);
                ActiveChallenge = null;
            }
        }

        public void Fail(string failMessage = null)
        {
            // Unlike Complete and Cancel, this clears without checking that a challenge is
            // running, saves nothing and dispatches no signal.
            ActiveChallenge = null;
        }

        public void Cancel()
        {
            if (IsChallengeActive)
            {
                // The id is read first because the signal carries it after ActiveChallenge has
                // already become null.
                string challengeId = ActiveChallenge.ConfigData.Id;
                ActiveChallenge = null;
                onChallengeCanceled.Dispatch(challengeId);
            }
        }

        /// <summary>
        /// A null Value counts as nothing completed, so the result is then false.
        /// </summary>
        public bool IsCompleted(string challengeId) => completedIds.Value?.Contains(challengeId) == true;

        public List<string> GetChallengesIds() => challenges.Select(q => q.ConfigData.Id).ToList();

        public ChallengeData GetChallenge(string challengeId) => challenges.FirstOrDefault(q => q.ConfigData.Id == challengeId);
    }
}
