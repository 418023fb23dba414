/*
 * Wraps a TextMeshPro input field on the same object. The nickname setter writes the field's text,
 * and when editing ends the field's current text is sent out through OnInput.
 */
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Profile.Nicknames
{
    [RequireComponent(typeof(TMP_InputField))]
    public class NicknameView : View
    {
        private TMP_InputField nicknameInput;

        /// <summary>
        /// Looks up the required input field on first access and caches it for later calls.
        /// </summary>
        private TMP_InputField NicknameInput
        {
            get
            {
                if (nicknameInput == null)
                {
                    nicknameInput = GetComponent<TMP_InputField>();
                }

                return nicknameInput;
            }
        }

        public string Nickname
        {
            set => NicknameInput.text = value;
        }

        public event UnityAction<string> OnInput;

        private void OnEnable()
        {
            // Subscribing in OnEnable and removing in OnDisable means only edits made while the
            // object is active reach OnInput listeners.
            NicknameInput.onEndEdit.AddListener(OnEndEdit);
        }

        private void OnDisable()
        {
            NicknameInput.onEndEdit.RemoveListener(OnEndEdit);
        }

        private void OnEndEdit(string value)
        {
            OnInput.Dispatch(NicknameInput.text);
        }
    }
}
