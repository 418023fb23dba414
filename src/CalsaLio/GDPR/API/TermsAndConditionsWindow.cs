/*
 * Window view holding the terms scroll area, a list of GDPR-only elements and a close button. Its
 * methods only show, hide or resize these parts; TermsAndConditionsWindowMediator decides their
 * states when the window starts.
 */
using System.Collections.Generic;
using CalsaLio.Utils.Extensions;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.GDPR.API
{
	public class TermsAndConditionsWindow : Window
	{
		[SerializeField] private RectTransform scroll = null;
		[SerializeField] private List<GameObject> gdprElements = null;
		[SerializeField] private GameObject closeButton = null;

		public void ResizeScrollBar(float height)
		{
			scroll.sizeDelta = scroll.sizeDelta.Modify(null, height);
		}

		public void ToggleGDPRElements(bool value)
		{
			// The list must be assigned in the inspector, because the loop iterates it with no
			// null check.
			foreach (GameObject element in gdprElements)
			{
				element.SetActive(value);
			}
		}
		
		public void ToggleScrollBar(bool value)
		{
			scroll.gameObject.SetActive(value);
		}
		
		public void ToggleCloseButton(bool value)
		{
			closeButton.SetActive(value);
		}

	}
}
