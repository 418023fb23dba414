/*
 * Keeps the word pool for the letter quest and returns a random word from it, avoiding any words
 * in an optional skip list.
 */
using System;
using System.Linq;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Config
{
    [CreateAssetMenu(fileName = "LetterQuestSharedConfig", menuName = "CalsaLio/LetterQuest/LetterQuestSharedConfig")]
    public class LetterQuestSharedConfig : AbstractConfig
    {
        [SerializeField] private string[] wordPool;

        public string[] WordPool => wordPool;

        public string GetRandomWord(string[] wordsToSkip = null)
        {
            var res = wordsToSkip != null ? wordPool.Where(p => !wordsToSkip.Contains(p)).ToArray() : wordPool;
            // If skipping removes every word, the full pool is used instead, so a pool {A, B} with
            // skip list {A, B} can still return A or B.
            res = res.Length == 0 ? wordPool : res;
            
            // Reseeds Unity's global random generator from the current millisecond (0–999) on
            // every call, which also affects any other code that uses UnityEngine.Random.
            UnityEngine.Random.InitState(DateTime.Now.Millisecond);
            return res[UnityEngine.Random.Range(0, res.Length)];
        }
    }
}
