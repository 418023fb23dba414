/*
 * Switches a button between two looks. The active state makes it interactable, applies the active
 * background and border colours and sets full opacity. The inactive state disables interaction,
 * applies the inactive colours and sets the CanvasGroup alpha to inactiveAlpha. Both states can
 * also be run from the component's context menu in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI {
	public class StatesButton : MonoBehaviour {
		[SerializeField] private Button button;
		[SerializeField] private Image backgroundImage;
		[SerializeField] private Image backgroundBorderImage;
		[SerializeField] private CanvasGroup canvasGroup;

		[SerializeField] private Color activeBackgroundColor;
		[SerializeField] private Color activeBackgroundBorderColor;
		[SerializeField] private Color inactiveBackgroundColor;
		[SerializeField] private Color inactiveBackgroundBorderColor;

		/// <summary>
		/// Opacity for the whole CanvasGroup while inactive, on CanvasGroup's 0 to 1 scale.
		/// </summary>
		[SerializeField] float inactiveAlpha;

		[ContextMenu("SetActiveState")]
		public void SetActiveState() {
			button.interactable = true;
			backgroundImage.color = activeBackgroundColor;
			backgroundBorderImage.color = activeBackgroundBorderColor;
			canvasGroup.alpha = 1f;
		}

		[ContextMenu("SetInactiveState")]
		public void SetInactiveState() {
			button.interactable = false;
			backgroundImage.color = inactiveBackgroundColor;
			backgroundBorderImage.color = inactiveBackgroundBorderColor;
			canvasGroup.alpha = inactiveAlpha;
		}
	}
}
