/*
 * Keeps the BoxCollider on the child TurnDetector enabled only while this component is enabled.
 */
using UnityEngine;

namespace ChooChoo
{
	public class TurnDetectorToggler : MonoBehaviour
	{
		private BoxCollider turnDetector;

		void Start()
		{
			GetTurnDetector();
		}

		void OnEnable()
		{
			// OnEnable runs before Start, so the collider is looked up here as well.
			GetTurnDetector();
			turnDetector.enabled = true;
		}

		void OnDisable()
		{
			GetTurnDetector();
			turnDetector.enabled = false;
		}

		private void GetTurnDetector()
		{
			// Looks up the collider once and reuses it afterwards.
			if (turnDetector == null)
				turnDetector = gameObject.GetComponentInChildren<TurnDetector>().gameObject.GetComponent<BoxCollider>();
		}
	}
}
