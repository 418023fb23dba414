/*
 * Sets the EventSystem's drag threshold in pixels from a physical distance in centimetres, using
 * the screen DPI, each time this component is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CalsaLio.Utils.UI {
	[RequireComponent(typeof(EventSystem))]
	public class PhysicalDragThreshold : MonoBehaviour {
		private const float INCH_TO_CM = 2.54f;
		
		[SerializeField] private float dragThresholdCM = 0.5f;

		private void OnEnable() => SetDragThreshold();

		private void SetDragThreshold() {
			var eventSystem = GetComponent<EventSystem>();
			// Centimetres times dots per inch divided by 2.54, truncated; e.g. 0.5 cm at 326 dpi
			// gives 64 pixels.
			eventSystem.pixelDragThreshold =
				(int) (dragThresholdCM * Screen.dpi / INCH_TO_CM);
		}
	}
}
