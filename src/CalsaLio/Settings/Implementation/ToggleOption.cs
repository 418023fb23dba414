/*
 * A settings row whose behaviour comes from the switch type passed to Init.
 */
using CalsaLio.Strange;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.Implementation
{
	public class ToggleOption : SettingOptionBase
	{
		[SerializeField] private Transform toggleTransform;
		
		[SerializeField] private Image image;
		[SerializeField] private TMP_Text text;

		public void Init<T>(Sprite icon, string label) where T : HSwitch
		{
			// Each call adds another T component to the toggle child; the row has no switch until
			// Init runs.
			toggleTransform.gameObject.AddComponent<T>();
			image.sprite = icon;
			text.text = label;
		}
	}
}
