/*
 * Adjusts the sibling LayoutElement's minHeight by accumulated amounts in screen pixels. Dividing
 * by the parent Canvas scale factor converts them to canvas units, and then transformToUpdate is
 * rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI {
	[RequireComponent(typeof(LayoutElement))]
	public class LayoutMinHeightChanger : VerticalChanger {
		[SerializeField] private RectTransform transformToUpdate;

		private float canvasScaleFactor;

		private float changedValue = 0.0f;
		private float initialMinHeight;
		private LayoutElement layoutElement;

		private LayoutElement LayoutElement => layoutElement != null ? layoutElement
															  : layoutElement = GetComponent<LayoutElement>();


		protected override void Awake() {
			// The scale factor is read only once here, so later Canvas scale changes are not
			// reflected.
			canvasScaleFactor = GetComponentInParent<Canvas>().scaleFactor;
			// Changes are added to the starting min height, so Undo restores it.
			initialMinHeight = LayoutElement.minHeight;
			base.Awake();
		}

		public override void Change(float amount) {
			changedValue += amount;
			UpdateLayout();
		}

		public override void Undo() => Change(-changedValue);

		private void UpdateLayout() {
			// For example, initial 100 with changes totalling 60 at scale factor 2 gives minHeight
			// 130.
			float height = initialMinHeight + changedValue / canvasScaleFactor;
			LayoutElement.minHeight = height;
			LayoutRebuilder.ForceRebuildLayoutImmediate(transformToUpdate);
		}
	}
}
