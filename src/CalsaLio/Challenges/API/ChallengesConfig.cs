using System;
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Challenges.API
{
    /// <summary>
    /// Turns challenges on and lists them in the order they are shown.
    /// </summary>
    [CreateAssetMenu(fileName = "ChallengesConfig", menuName = "CalsaLio/Challenges/ChallengesConfig")]
    public class ChallengesConfig : AbstractConfig
    {
        public bool isEnabled;
        public List<ChallengeConfigData> challenges = new List<ChallengeConfigData>();
    }

    /// <summary>
    /// One challenge: the id the game receives when it starts, the text the player reads, and the
    /// goal the game measures: blocks of track (6 m each) travelled in one run.
    /// </summary>
    [Serializable]
    public class ChallengeConfigData
    {
        [SerializeField] private string id;
        [SerializeField] private string description;
        [SerializeField] private int goal;

        public string Id => id;
        public string Description => description;
        public int Goal => goal;
    }
}
