/*
 * Row of letter tiles with a dot between each pair, showing a word's progress. PreparePlaceholders
 * lays out blank tiles, AddLetter fills the next tile in order, and ShowWord clears the row and
 * then does both for a string. Clear hides the tiles and queues them for reuse, but destroys the
 * dots. The index and preparedPlaceholders fields carry the fill position between calls, and Clear
 * resets both.
 */
using CalsaLio.Windows;
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.LetterCollection.API.View
{
    public class LettersWidget : Window
    {
        [SerializeField]
        private Color activeBackgroundColor;
        [SerializeField]
        private Color inactiveBackgroundColor;
        [SerializeField]
        private Color letterColor;
        [SerializeField]
        private Color letterShadowColor;
        [SerializeField]
        private GameObject dotTemplate;
        [SerializeField]
        private UILetter uiLetterTemplate;

        /// <summary>
        /// Position of the next tile AddLetter fills.
        /// </summary>
        private int index = 0;
        private bool preparedPlaceholders = false;

        private readonly Queue<UILetter> pool = new Queue<UILetter>();
        private readonly List<UILetter> spawnedLetters = new List<UILetter>();
        private readonly List<GameObject> spawnedDots = new List<GameObject>();

        public LettersWidget() { }

        /// <summary>
        /// The first call after Clear lays out wordLenght blank tiles, and later calls only fill.
        /// Expects no more calls than the prepared tile count.
        /// </summary>
        public void AddLetter(char letterChar, int wordLenght)
        {
            if (preparedPlaceholders == false)
                PreparePlaceholders(wordLenght);

            spawnedLetters[index].SetLetter(letterChar);
            spawnedLetters[index].SetBackgroundColor(activeBackgroundColor);

            index++;
        }

        /// <summary>
        /// count sets the number of tiles, separately from the word's length. Example:
        /// ShowWord("CA", 4) gives two filled tiles followed by two blank ones.
        /// </summary>
        public void ShowWord(string word, int count = 0)
        {
            Clear();
            PreparePlaceholders(count);

            foreach (char character in word)
            {
                AddLetter(character, count);
            }
        }

        /// <summary>
        /// Tiles are reused through the pool, while dots are created again on every layout.
        /// </summary>
        public void Clear()
        {
            foreach (var letter in spawnedLetters)
            {
                letter.gameObject.SetActive(false);
                pool.Enqueue(letter);
            }

            foreach (var dot in spawnedDots)
                Destroy(dot);

            spawnedLetters.Clear();
            spawnedDots.Clear();

            index = 0;
            preparedPlaceholders = false;
        }

        public void PreparePlaceholders(int count)
        {
            // Worked example for count 3: the total is 6 and i takes 0, 2 and 4. Tiles go to
            // sibling indexes 0, 2 and 4 and dots to 1 and 3.
            int letterToDotAddendCount = 2; // 1 letter + 1 dot
            int totalLettersCount = count * letterToDotAddendCount;

            for (int i = 0; i < totalLettersCount; i += letterToDotAddendCount)
            {
                UILetter letter = GetAvailableLetterObject();
                letter.EnablePlaceholder(true);
                letter.gameObject.SetActive(true);
                // Fixes the tile's sibling position so tiles and dots alternate in the layout.
                letter.transform.SetSiblingIndex(i);
                letter.SetBackgroundColor(inactiveBackgroundColor);
                letter.SetLetterColor(letterColor);
                letter.SetLetterShadowColor(letterShadowColor);
                letter.EnableShining(false);

                // The last tile gets no dot after it, so count tiles have count - 1 dots between
                // them.
                if (i < totalLettersCount - letterToDotAddendCount)
                {
                    var dot = GameObject.Instantiate(dotTemplate, transform);
                    dot.transform.SetSiblingIndex(i + 1);
                    spawnedDots.Add(dot);
                }
            }

            preparedPlaceholders = true;
        }

        public void EnableShining(bool isEnabled)
        {
            foreach (var letter in spawnedLetters)
            {
                letter.EnableShining(isEnabled);
            }
        }

        /// <summary>
        /// Takes a pooled tile if one is queued and instantiates the template otherwise. Either way
        /// the tile is recorded in spawnedLetters, so Clear can return it.
        /// </summary>
        private UILetter GetAvailableLetterObject()
        {
            UILetter letter;

            if (pool != null && pool.Count > 0)
            {
                letter = pool.Dequeue();
                // Reactivating the tile runs UILetter.OnEnable, which sets its text visibility.
                letter.gameObject.SetActive(true);
            }
            else
            {
                letter = Instantiate(uiLetterTemplate, transform);
            }

            spawnedLetters.Add(letter);

            return letter;
        }
    }
}
