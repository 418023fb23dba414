/*
 * View that tags a UI element with a GameplayUIElementType and shows or hides it by activating or
 * deactivating its GameObject. Subclasses can override both methods.
 */
using CalsaLio.GameplayUI.Config;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.GameplayUI.Utils
{
	[DisallowMultipleComponent]
	public class GameplayUIVisibility : View
	{
		[SerializeField] private GameplayUIElementType type = default;
		public GameplayUIElementType Type => type;

		public virtual void Hide()
		{
			gameObject.SetActive(false);
		}

		public virtual void Show()
		{
			gameObject.SetActive(true);
		}
	}
}
