/*
 * Letter quest contract: TryGetLetter hands out a letter, CollectLetter records it with an option
 * to skip the gameplay count, and ClaimWord claims the word. Word data, letter data, a lifetime
 * count and a letter GameObject lookup support the rest.
 */
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILetterQuestModel
    {
        bool IsEnabled { get; }
        
        IWordData WordData { get; }
        ILetterData LetterData { get; }
        
        int LettersCollectedLifetime { get; }

        void Init();

        bool TryGetLetter(out char letter, bool force = false);

        void CollectLetter(char letter, bool ignoreGameplayCount = false);
        
        void ClaimWord();
        
        bool TryGetLetterGameObject(out GameObject letterGameObject, Transform parent = null);
    }
}
