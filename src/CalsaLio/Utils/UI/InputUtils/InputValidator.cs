/*
 * Filters every character typed into the sibling TMP_InputField through onValidateInput. A
 * character is accepted if it is a letter, digit or whitespace while that group is enabled, or if
 * it appears in permittedChars. Each check is independent, so enabling one group never blocks
 * another.
 */
using TMPro;

using UnityEngine;

namespace CalsaLio.Utils.UI.InputUtils {
	[RequireComponent(typeof(TMP_InputField))]
	public class InputValidator : MonoBehaviour {
		[SerializeField] private bool allowLetters;
		[SerializeField] private bool allowDigits;
		[SerializeField] private bool allowWhiteSpaces;
		[SerializeField] private System.Collections.Generic.List<char> permittedChars;
		
		private void Awake() {
			var inputField = GetComponent<TMP_InputField>();
			inputField.onValidateInput += OnValidateCharacter;
		}

		private char OnValidateCharacter(string text, int charIndex, char addedChar) {
			if (ValidateLetters(addedChar) || ValidateDigits(addedChar) || ValidateWhiteSpaces(addedChar) ||
				ValidateAdditionalChars(addedChar)) {
				return addedChar;
			}

			// Returning the null character makes TMP_InputField drop the typed character.
			return '\0';
		}

		private bool ValidateLetters(char addedChar) => allowLetters && char.IsLetter(addedChar);

		private bool ValidateDigits(char addedChar) => allowDigits && char.IsDigit(addedChar);

		private bool ValidateWhiteSpaces(char addedChar) => allowWhiteSpaces && char.IsWhiteSpace(addedChar);

		/// <summary>
		/// With an empty list this check never passes, so only the enabled groups decide.
		/// </summary>
		private bool ValidateAdditionalChars(char addedChar) =>
			permittedChars.Count == 0 ? false : permittedChars.Contains(addedChar);
	}
}
