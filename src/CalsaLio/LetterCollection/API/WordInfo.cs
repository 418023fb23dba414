/*
 * Serializable word timer settings: first and next word times, a percent-of-time-to-skip value and
 * a limit on timer boosts, each a plain int.
 */
using System;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    [Serializable]
    public struct WordInfo
    {
        [SerializeField]
        private int firstWordTime;
        [SerializeField]
        private int nextWordTime;
        [SerializeField]
        private int percentOfTimeToSkip;
        [SerializeField]
        private int wordTimerBoostCountLimit;

        public int FirstWordTime => firstWordTime;
        public int NextWordTime => nextWordTime;
        public int PercentOfTimeToSkip => percentOfTimeToSkip;
        public int WordTimerBoostCountLimit => wordTimerBoostCountLimit;
    }
}
