/*
 * Serializable letter settings: random ranges for the first and next letter times, a per-gameplay
 * letter cap and a letter count granted from an ad.
 */
using System;
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    [Serializable]
    public struct LettersInfo
    {
        [SerializeField]
        private MinMaxInt firstLetterTime;
        [SerializeField]
        private MinMaxInt nextLetterTime;
        [SerializeField]
        private int maxLettersPerGameplay;
        [SerializeField]
        private int lettersCountFromAd;

        /// <summary>
        /// Each read draws a new random value from its range, so keep the result when the same
        /// value is needed twice.
        /// </summary>
        public int FirstLetterTime => firstLetterTime.GetRandomValue();
        public int NextLetterTime => nextLetterTime.GetRandomValue();
        public int MaxLettersPerGameplay => maxLettersPerGameplay;
        public int LettersCountFromAd => lettersCountFromAd;
    }
}
