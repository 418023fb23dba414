/*
 * Persists the player's letter quest word in player prefs: the current word, the letters collected
 * toward it, when the next word is due, how many timer boosts were used, and which words were
 * already claimed. Remaining time is derived from the stored due timestamp and the current time,
 * so the countdown carries across sessions. A word can be claimed once the collected string is at
 * least as long as the word. Claiming records the word, clears it and restarts the countdown.
 * Refresh picks a new random word from the shared config, passing it the claimed list, and resets
 * the letters and boosts.
 */
using System;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
    public class WordData : IWordData
    {
        /// <summary>
        /// Prefix shared by every prefs key of this class. Changing it loses all saved word
        /// progress.
        /// </summary>
        private const string KEY_BASE = "CalsaLio.Development.Letters.WordData.";

        private readonly LetterQuestConfig letterConfig;
        private readonly LetterQuestSharedConfig sharedConfig;
        private readonly IntPP wordTimerBoostCount = new IntPP(KEY_BASE + nameof(wordTimerBoostCount));
        private readonly StringPP currentWordPP = new StringPP(KEY_BASE + "currentWord");
        private readonly StringPP collectedStringPP = new StringPP(KEY_BASE + "collectedString");
        private readonly LongPP nextWordTimestamp = new LongPP(KEY_BASE + nameof(nextWordTimestamp));
        /// <summary>
        /// Claimed words are stored as one string joined by newlines.
        /// </summary>
        private readonly StringArrayPP collectedWords = new StringArrayPP(KEY_BASE + "collectedWord", '\n');

        public WordData(LetterQuestConfig letterConfig, LetterQuestSharedConfig sharedConfig)
        {
            this.letterConfig = letterConfig;
            this.sharedConfig = sharedConfig;
            // With no saved timestamp the first-word countdown starts; a saved one keeps running, and
            // one already passed stays due.
            TimeUntil = nextWordTimestamp.Value == 0 ? letterConfig.WordInfo.FirstWordTime : TimeUntil;
        }

        public int TimeUntil
        {
            get
            {
                var targetTimestamp = nextWordTimestamp.Value;
                // Due timestamp minus now, cast to int. A negative result becomes 0, so an overdue
                // word reads as due. The setter stores now plus the given seconds.
                var diff = (int) (targetTimestamp - DateTimeUtils.ToTimestamp(DateTime.Now));
                return Mathf.Max(0, diff);
            }
            set
            {
                var targetDateTime = DateTime.Now.AddSeconds(value);
                nextWordTimestamp.Value = targetDateTime.ToTimestamp();
            }
        }

        public string CurrentWord
        {
            get => currentWordPP.Value;
            set
            {
                // Switching to a different word wipes the collected letters, while setting the
                // same word keeps them.
                if (!value.Equals(currentWordPP.Value))
                {
                    CollectedString = string.Empty;
                }
                currentWordPP.Value = value;
            }
        }

        public string CollectedString
        {
            get => collectedStringPP.Value;
            set => collectedStringPP.Value = value;
        }

        /// <summary>
        /// The float cast avoids integer division. With NextWordTime 3600 and TimeUntil 900, the
        /// result is (3600 − 900) / 3600 = 0.75.
        /// </summary>
        public float LoadingProgress =>
            (float) (letterConfig.WordInfo.NextWordTime - TimeUntil) / letterConfig.WordInfo.NextWordTime;

        /// <summary>
        /// For the word "CAT", collecting 3 letters makes this true. An empty collected string is
        /// always false.
        /// </summary>
        public bool IsClaimAvailable => !CollectedString.IsNullOrEmpty() && CollectedString.Length >= CurrentWord.Length;
        /// <summary>
        /// Boosts are allowed while the count is below the limit. A limit of 3 allows boosts at
        /// counts 0, 1 and 2.
        /// </summary>
        public bool IsTimerBoostEnabled => wordTimerBoostCount.Value < letterConfig.WordInfo.WordTimerBoostCountLimit;

        public int TimerBoostCount
        {
            get => wordTimerBoostCount.Value;
            set => wordTimerBoostCount.Value = value;
        }

        public bool IsWordActive => !CurrentWord.IsNullOrEmpty();

        public bool TryClaimWord()
        {
            // Captured before the word is cleared, because clearing CurrentWord also empties
            // CollectedString and would flip the check.
            var isClaimAvailable = IsClaimAvailable;
            if (isClaimAvailable)
            {
                UpdateCollectedWords(CurrentWord);
                CurrentWord = string.Empty;
                // The countdown restarts from the full next-word time.
                TimeUntil = letterConfig.WordInfo.NextWordTime;
            }
            return isClaimAvailable;
        }

        public void Refresh()
        {
            CurrentWord = sharedConfig.GetRandomWord(collectedWords.Value);
            // Reset explicitly because CurrentWord's setter keeps the letters when the random pick
            // equals the old word.
            CollectedString = string.Empty;
            TimerBoostCount = 0;
        }

        public void SkipWordTime()
        {
            if (IsTimerBoostEnabled)
            {
                // With NextWordTime 3600 and PercentOfTimeToSkip 25, 900 seconds are cut, so 2000
                // left becomes 1100. A result below zero is stored in the past and reads as 0.
                TimeUntil -= (int) (letterConfig.WordInfo.NextWordTime * letterConfig.WordInfo.PercentOfTimeToSkip / 100.0f);
                TimerBoostCount++;
            }
        }

        private void UpdateCollectedWords(string collectedWord)
        {
            // With a pool of 10 words, once 9 are recorded the next claim empties the list instead
            // of adding to it. A null list takes the Add branch.
            if (collectedWords.Value != null && collectedWords.Value.Length >= sharedConfig.WordPool.Length - 1)
            {
                collectedWords.Clear();
            }
            else
            {
                collectedWords.Add(collectedWord);
            }
        }
    }
}
