/*
 * Tints the placeholder material green or red as the child TurnDetector raises its turn events.
 */
using UnityEngine;

namespace ChooChoo
{
	public class TurnPlaceholderLook : MonoBehaviour
	{
		public Color ColorBad;
		public Color ColorGood;
		public Color ColorNeutral;

		public Material PlaceholderMaterial;

		void Start()
		{
			// The TurnDetector must be on this object or one of its children, or both
			// subscriptions fail.
			gameObject.GetComponentInChildren<TurnDetector>().OnCanTurn += Good;
			gameObject.GetComponentInChildren<TurnDetector>().OnCantTurn += Bad;
		}

		private void Good()
		{
			// Writes to the assigned material itself, so every renderer sharing it changes colour.
			PlaceholderMaterial.color = ColorGood;
		}

		private void Bad()
		{
			PlaceholderMaterial.color = ColorBad;
		}

		private void Neutral()
		{
			PlaceholderMaterial.color = ColorNeutral;
		}
	}
}
