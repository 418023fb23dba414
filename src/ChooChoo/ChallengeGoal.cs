using CalsaLio.API;
using CalsaLio.Challenges.API;
using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// The game's side of a challenge: keeps the started one (across gameplay reloads, as the
    /// toolkit does), completes it once the run has travelled its goal, and fails it when the run
    /// ends in a crash first.
    /// </summary>
    public class ChallengeGoal : MonoBehaviour
    {
        [SerializeField] private ChallengesConfig config = null;
        private static ChallengeConfigData active;
        private int startDistance;

        private void Start()
        {
            HApi.Gameplay.OnChallengeStart += OnChallengeStart;
            HApi.Gameplay.OnGameEnd += OnGameEnd;
            GameController.Instance.OnGameStart += OnGameStart;
        }

        private void OnChallengeStart(string challengeId)
        {
            active = config.challenges.Find(c => c.Id == challengeId);
            OnGameStart();
        }

        private void OnGameStart() => startDistance = DistanceController.Instance.TotalDistance;

        private void Update()
        {
            if (active == null || !GameController.Instance.IsGameStarted || GameController.Instance.IsGameOver) return;
            if (DistanceController.Instance.TotalDistance - startDistance < active.Goal) return;
            active = null;
            HApi.Gameplay.CompleteChallenge();
        }

        private void OnGameEnd()
        {
            if (active == null) return;
            active = null;
            HApi.Gameplay.FailChallenge("Crashed before the goal");
        }

        private void OnDestroy()
        {
            HApi.Gameplay.OnChallengeStart -= OnChallengeStart;
            HApi.Gameplay.OnGameEnd -= OnGameEnd;
        }
    }
}
