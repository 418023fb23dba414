/*
 * Tracks letter-spawn state for the current word in player-pref-backed integers: letters given
 * through ads, the countdown to the next letter, and the index of the next expected letter. The
 * current word and collected string come from the shared IWordData, so the checks follow word
 * progress. The per-gameplay letter counter is kept in memory only.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
    public class LetterData : ILetterData
    {
        private const string KEY_BASE = "CalsaLio.Development.Letters.LetterData.";
        
        private readonly LetterQuestConfig letterConfig;
        private readonly IWordData wordData;

        private readonly IntPP letterFromAdCountPP = new IntPP(KEY_BASE + "letterFromAdCount", 0);
        private readonly IntPP timeUntilLetterPP = new IntPP(KEY_BASE + "timeUntilLetter", 0);
        private readonly IntPP letterIndexPP = new IntPP(KEY_BASE + "letterIndex", 0);

        /// <summary>
        /// Is free letter available
        /// </summary>
        public bool IsFreeLetterAvailable => IsSpawnAvailable && FreeLettersCount < letterConfig.LettersInfo.LettersCountFromAd;
        /// <summary>
        /// Number of free letters already received
        /// </summary>
        public int FreeLettersCount
        {
            get => letterFromAdCountPP;
            set => letterFromAdCountPP.Value = value;
        }
        /// <summary>
        /// Time until next letter appear
        /// </summary>
        public int TimeUntil
        {
            get => timeUntilLetterPP;
            // The clamp's upper bound is the value itself, so it only raises negatives to 0: -5
            // becomes 0, and 30 stays 30.
            set => timeUntilLetterPP.Value = Mathf.Clamp(value, 0, value);
        }
        /// <summary>
        /// Collected index of current word
        /// </summary>
        public int Index
        {
            get => letterIndexPP.Value;
            // Clamped to the word length, so for "CAT" the index stays in 0..3, where 3 means
            // every letter is collected.
            set => letterIndexPP.Value = Mathf.Clamp(value, 0, wordData.CurrentWord.Length);
        }

        public int LettersCountDuringGameplay { get; set; }

        public LetterData(LetterQuestConfig letterConfig, IWordData wordData)
        {
            this.letterConfig = letterConfig;
            this.wordData = wordData;
            // A stored zero, whether from a first run or a finished countdown, is replaced by
            // FirstLetterTime, so a zero timer restarts on construction.
            TimeUntil = TimeUntil == 0 ? letterConfig.LettersInfo.FirstLetterTime : TimeUntil;
        }
        
        public void Refresh()
        {
            Index = 0;
            FreeLettersCount = 0;
        }

        /// <summary>
        /// Letters must come in order: for "CAT" with Index 1, only 'A' is accepted.
        /// </summary>
        public bool IsCollectionAvailable(char letter) => Index < wordData.CurrentWord.Length && wordData.CurrentWord[Index].Equals(letter);

        /// <summary>
        /// force bypasses the countdown and the per-gameplay cap, but never the spawn check.
        /// </summary>
        public bool IsGetAvailable(bool force) => ((TimeUntil <= 0 && LettersCountDuringGameplay < letterConfig.LettersInfo.MaxLettersPerGameplay) || force) && IsSpawnAvailable;

        private bool IsSpawnAvailable => !string.IsNullOrEmpty(wordData.CurrentWord) && (wordData.CollectedString.Length < wordData.CurrentWord.Length);
    }
}
