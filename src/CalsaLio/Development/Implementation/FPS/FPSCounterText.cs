/*
 * View that shows the FPS text. Its visibility is kept in a player pref, restored in Awake and
 * saved on every change, so it carries over between runs.
 */
using CalsaLio.Utils.PlayerPrefs;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.FPS
{
	public class FPSCounterText : View
	{
		[SerializeField] private Text uiText;
	
		private readonly BoolPP isActive = new BoolPP("CalsaLio.Development.FPS.Text", false);

		protected override void Awake()
		{
			base.Awake();
			SetActive(isActive);
		}

		public void UpdateFPSText(float fps)
		{
			uiText.text = $"FPS: {fps:f2}";
		}

		public void ToggleActive()
		{
			// Toggles from the object's activeInHierarchy, not from the stored flag.
			SetActive(!uiText.gameObject.activeInHierarchy);
		}

		private void SetActive(bool active)
		{
			uiText.gameObject.SetActive(active);
			isActive.Value = active;
		}
	}
}
