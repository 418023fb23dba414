/*
 * Challenge contract: callers read counts and the active challenge, Start one by ID, then end it
 * with Complete, Fail with an optional message, or Cancel. Lookups return the ID list, data for
 * each ID and completion state.
 */
using System.Collections.Generic;

namespace CalsaLio.Challenges.API.Models
{
    public interface IChallengesModel
    {
        bool IsEnabled { get; }
        int AllChallengesCount { get; }
        int CompletedChallengesCount { get; }
        bool IsChallengeActive { get; }
        ChallengeData ActiveChallenge { get; }
        
        void Init();

        void Start(string challengeId);
        
        void Complete();
        
        void Fail(string failMessage = null);
        
        void Cancel();

        bool IsCompleted(string challengeId);

        List<string> GetChallengesIds();
        
        ChallengeData GetChallenge(string challengeId);
    }
}
