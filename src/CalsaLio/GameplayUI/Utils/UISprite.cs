/*
 * Image view tagged with a GameplayUISpriteType. SetSprite replaces the Image's sprite, fetching
 * the Image on each call instead of caching it.
 */
using System;
using CalsaLio.GameplayUI.Config;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Utils
{
	[RequireComponent(typeof(Image))]
	public class UISprite : View
	{
		#region Variables

		[SerializeField] private GameplayUISpriteType type = default;
		
		#endregion

		public void SetSprite(Sprite newSprite)
		{
			GetComponent<Image>().sprite = newSprite;
		}

		public GameplayUISpriteType Type => type;
	}
}
