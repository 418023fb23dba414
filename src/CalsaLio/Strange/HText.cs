using System;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    /// <summary>
    /// This Text is a default text implementation
    /// </summary>
    public class HText : View
    {
        /// <summary>
        /// This Variable is declared to use Unity UI Text if we want just one type of text in game (deprecated)
        /// </summary>
        [Obsolete("Use TMP_Text instead of Unity UI.Text")]
        private Text unityUIText;

        /// <summary>
        /// This variable is declared to use TextMeshPro UI Text
        /// </summary>
        private TMP_Text tmpText;

        /// <summary>
        /// If the variable Unity UI is null, find Unity UI Text
        /// </summary>
        [Obsolete("Use TMP_Text instead of Unity UI.Text")]
        private Text UnityUIText => unityUIText ? unityUIText : unityUIText = GetComponent<Text>();

        /// <summary>
        /// If the variable TMP is null, find TMP Text
        /// </summary>
        private TMP_Text TmpText => tmpText ? tmpText : tmpText = GetComponent<TMP_Text>();

        /// <summary>
        /// This method evaluates to wich text variable the text variable must be set
        /// First evaluates for TextMeshPro and then evaluates for Unity Default text UI
        /// </summary>
        /// <param name="text">text to be set</param>
        public void SetText(string text)
        {
            // Cached components are tried first so repeated calls skip the lookups.
            if (tmpText)
                tmpText.text = text;
            else if (unityUIText)
                unityUIText.text = text;

#pragma warning disable 618
            else if (TmpText)
                TmpText.text = text;
            else if (UnityUIText)
                UnityUIText.text = text;
            else
                throw new NullReferenceException($"{name} dont have TextMeshPro or UnityUI text component attached.");
#pragma warning restore 618
        }
    }
}
