/*
 * Keeps the letters widget in step with the letter quest. On registration it subscribes to the
 * letter-collected and next-word signals, then replays any letters already saved in the collected
 * string into the view. Each collected letter is added together with the current word's length. A
 * next-word signal clears the view and lays out one placeholder per letter of the new word. After
 * every change the canvases are forced to update, and the listeners added in OnRegister are
 * removed in OnRemove.
 */
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;
using CalsaLio.Config;
using CalsaLio.LetterCollection.API;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.View
{
    public class LettersWidgetUIMediator : HMediator<LettersWidget>
    {
        [Inject] protected OnLetterCollectedSignal onLetterCollected { get; set; }
        [Inject] protected OnNextWordAvailableSignal onNextWordAvailable { get; set; }
        [Inject] protected ILetterQuestModel lettersModel { get; set; }
        [Inject] protected IConfigService configService { get; set; }

        public override void OnRegister()
        {
            AddListeners();
            // Listeners are attached before the saved letters are replayed.
            AddAlreadyCollectedLetters();
        }

        public override void OnRemove() => RemoveListeners();

        protected virtual void AddListeners()
        {
            onNextWordAvailable.AddListener(Refresh);
            onLetterCollected.AddListener(OnLetterCollectedHandler);
        }

        protected virtual void RemoveListeners()
        {
            onNextWordAvailable.RemoveListener(Refresh);
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
        }
        
        protected virtual void OnLetterCollectedHandler(char c)
        {
            AddLetter(c);
        }

        protected void AddLetter(char letter)
        {
            // The word length goes along with every letter, so the view always knows how many
            // slots the word has.
            View.AddLetter(letter, lettersModel.WordData.CurrentWord.Length);
            FixBrokenUnityLayout();
        }

        private void Refresh()
        {
            View.Clear();
            View.PreparePlaceholders(lettersModel.WordData.CurrentWord.Length);
            FixBrokenUnityLayout();
        }

        private void AddAlreadyCollectedLetters()
        {
            gameObject.SetActive(true);
            var data = lettersModel.WordData;
            // With no word data, or an empty collected string, no letters are added. For a saved
            // string "CA", 'C' and then 'A' are added in order.
            if (data != null && !data.CollectedString.IsNullOrEmpty())
            {
                foreach (var c in data.CollectedString)
                {
                    AddLetter(c);
                }
            }
        }
        
        /// <summary>
        /// Canvas.ForceUpdateCanvases runs layout immediately rather than at the end of the frame,
        /// so the sizes of new letters or placeholders apply at once.
        /// </summary>
        private void FixBrokenUnityLayout() => Canvas.ForceUpdateCanvases();
    }
}
