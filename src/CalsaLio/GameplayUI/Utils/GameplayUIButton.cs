/*
 * Base button whose Show and Hide switch either itself or its parent on or off at once. They
 * ignore delay and animation, run the completion handlers and return 0. Setting IsButtonActive to
 * false also hides the button immediately; setting it to true only stores the flag and shows
 * nothing.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Utils
{
	public abstract class GameplayUIButton : HButton
	{
		[SerializeField] private bool hideParent = false;

		private bool isButtonActive = true;
		
		public bool IsButtonActive
		{
			get => isButtonActive;
			set
			{
				isButtonActive = value;
				if(!isButtonActive)
				{
					Hide(0,false);
				}
			}
		}


		public override float Show(float delay = 0, bool shouldAnimate = true)
		{
			// The button itself is activated even when hideParent is set, so showing always leaves
			// both the button and its parent active.
			gameObject.SetActive(true);
			SetAnchorActive(true);
			OnShowCompletedHandler();
			return 0f;
		}

		public override float Hide(float delay = 0, bool shouldAnimate = true)
		{
			SetAnchorActive(false);
			OnHideCompleteHandler();
			return 0f;
		}

		public void SetAnchorActive(bool isActive)
		{
			if (hideParent)
			{
				GameObject parent = transform.parent.gameObject;
				parent.SetActive(isActive);
			}
			else
			{
				gameObject.SetActive(isActive);
			}
		}
	}
}
