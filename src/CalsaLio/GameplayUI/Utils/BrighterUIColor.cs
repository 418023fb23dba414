/*
 * Keeps this Graphic's color a brightened copy of a linked UIColor. Each time that UIColor changes
 * color, the new color is brightened by 0.15 and applied here. The handler is removed on destroy
 * only if the linked UIColor still exists.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Utils
{
	[RequireComponent(typeof(Graphic))]
	public class BrighterUIColor : MonoBehaviour
	{
		#region Cashed Properties

		private const float BRIGHTNESS_AMOUNT = 0.15f;
		private Graphic targetGraphic = null;

		#endregion

		[SerializeField] private UIColor uiColor = default;

		private void Awake()
		{
			targetGraphic = GetComponent<Graphic>();
			// Subscribes in Awake, so color changes made before this component wakes are not
			// mirrored.
			uiColor.OnChangeColor += OnChangeColor;
		}

		private void OnDestroy()
		{
			if (uiColor != null)
			{
				uiColor.OnChangeColor -= OnChangeColor;
			}
		}

		private void OnChangeColor(UnityEngine.Color newColor)
		{
			targetGraphic.color = newColor.ChangeColorBrightness(BRIGHTNESS_AMOUNT);
		}
	}
}
