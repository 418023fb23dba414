/*
 * One letter tile: letter text with an optional shadow copy, a background image and an optional
 * shine image. The setters skip parts that are not assigned, apart from the main text in
 * SetLetter. OnEnable shows or hides the text objects by the placeholder flag each time the tile
 * is activated, including when the widget takes it from its pool.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.LetterCollection.API.View
{
    public class UILetter : MonoBehaviour
    {
        [SerializeField]
        protected Image image;
        [SerializeField]
        protected TMP_Text letterText;
        [SerializeField]
        protected TMP_Text letterShadowText;
        [SerializeField]
        protected Image shining;

        private bool isPlaceholder;

        public UILetter() { }

        public void SetLetter(char letter)
        {
            UpdateText(letterText, letter);

            // The shadow copy is optional, and when present it always gets the same character.
            if (letterShadowText != null)
                UpdateText(letterShadowText, letter);
        }

        public void SetBackgroundColor(Color value)
        {
            if (image != null)
                image.color = value;
        }

        public void SetLetterColor(Color value)
        {
            if (letterText != null)
                letterText.color = value;
        }

        public void SetLetterShadowColor(Color value)
        {
            if (letterShadowText != null)
                letterShadowText.color = value;
        }

        /// <summary>
        /// A true argument blanks the tile by writing a space through SetLetter.
        /// </summary>
        public void EnablePlaceholder(bool isEnabled)
        {
            isPlaceholder = isEnabled;
            
            if (isPlaceholder)
                SetLetter(' ');
        }

        public void EnableShining(bool isEnabled)
        {
            if (shining != null)
                shining.gameObject.SetActive(isEnabled);
        }

        /// <summary>
        /// letterText is used without a null check, so a tile needs it assigned.
        /// </summary>
        protected void OnEnable()
        {
            letterText.gameObject.SetActive(!isPlaceholder);

            if (letterShadowText != null)
                letterShadowText.gameObject.SetActive(!isPlaceholder);
        }

        /// <summary>
        /// Writes the character and clears the placeholder flag, so the text object is active after
        /// any letter is set.
        /// </summary>
        private void UpdateText(TMP_Text text, char letter)
        {
            text.text = letter.ToString();
            EnablePlaceholder(false);
            text.gameObject.SetActive(!isPlaceholder);
        }
    }
}
