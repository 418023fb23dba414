/*
 * View that tags a Graphic with a GameplayUIColorType. SetColor applies a color to the Graphic,
 * then passes it to OnChangeColor through Dispatch; BrighterUIColor listens to that event.
 */
using System;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Utils
{
	[RequireComponent(typeof(Graphic))]
	public class UIColor : View
	{
		[SerializeField] private GameplayUIColorType type = default;
		public GameplayUIColorType Type => type;

		public event UnityAction<Color> OnChangeColor;

		public void SetColor(Color color)
		{
			Graphic graphic = GetComponent<Graphic>();
			graphic.color = color;
			OnChangeColor.Dispatch(color);
		}
	}
}
