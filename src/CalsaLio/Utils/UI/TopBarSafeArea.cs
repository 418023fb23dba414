/*
 * In debug builds, shifts this top bar down by the screen's top unsafe inset converted to canvas
 * units, less a fixed 50 units. In other builds the component removes itself.
 */
using CalsaLio.Utils.Extensions;

using UnityEngine;

namespace CalsaLio.Utils.UI {
	public class TopBarSafeArea : MonoBehaviour {
		private const float SHIFT_VALUE = -50f;

		private void Start() {
			if(UnityEngine.Debug.isDebugBuild) {
				Init();
			}
			else {
				Destroy(this);
			}
		}

		private void Init() {
			var canvas = GetComponentInParent<Canvas>().GetComponent<RectTransform>();
			var ratio = canvas.rect.height / Screen.height;

			// Top inset in pixels, e.g. screen 2000 with safe area y 50 and height 1850 gives 100.
			var safeAreaHeight = Screen.height - Screen.safeArea.y - Screen.safeArea.height;
			if (safeAreaHeight > 0) {
				// The ratio turns pixels into canvas units; e.g. 100 px at ratio 0.5 gives 50, and
				// adding -50 leaves 0.
				var safeAreaHeightInCanvasValue = safeAreaHeight * ratio + SHIFT_VALUE;
				MoveBarToSafeArea(safeAreaHeightInCanvasValue);
			}
		}

		private void MoveBarToSafeArea(float safeAreaHeight) {
			var topBar = GetComponent<RectTransform>();
			topBar.anchoredPosition = topBar.anchoredPosition.Modify(null, -safeAreaHeight);
		}
	}
}
