/*
 * Changes its own RectTransform height by each amount and rebuilds the layout of
 * transformToUpdate. It keeps the running total so Undo can remove it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI {
	public class HeightChanger : VerticalChanger {
		[SerializeField] private RectTransform transformToUpdate;
		private float changedValue = 0.0f;

		public override void Change(float amount) {
			RectTransform rectTransform = GetComponent<RectTransform>();
			Vector2 size = rectTransform.sizeDelta;
			size.y += amount;
			rectTransform.sizeDelta = size;
			changedValue += amount;
			UpdateLayout();
		}

		/// <summary>
		/// Applying the negated total brings it back to zero; e.g. changes of 20 and 10 total 30,
		/// and Undo subtracts 30.
		/// </summary>
		public override void Undo() => Change(-changedValue);

		private void UpdateLayout() => LayoutRebuilder.ForceRebuildLayoutImmediate(transformToUpdate);
	}
}
