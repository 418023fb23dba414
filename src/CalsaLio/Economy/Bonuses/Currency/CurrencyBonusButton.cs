/*
 * A button view that shows the currency bonus reward in one of two ways: as "+amount" with the
 * currency icon, or as the double text without the icon. Both show methods store the amount,
 * activate the object, schedule a layout rebuild and raise OnCurrencyShow with the amount. Hide
 * deactivates the object, and the states button switches between the active and inactive looks.
 */
using System.Collections;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.Currency
{
	public class CurrencyBonusButton : HButton
	{
		// FIELDS

		[SerializeField] private StatesButton statesButton;
		[SerializeField] private TMP_Text     amountField;
		[SerializeField] private GameObject   currencyImage;
		[SerializeField] private RectTransform layoutGroupTransform;
		[SerializeField] private string       doubleText = "DOUBLE";

		// EVENTS

		public event UnityAction<int> OnCurrencyShow;

		// PROPERTIES

		public int Amount { get; private set; }

		// METHODS

		private void PrepareView(int currencyAmount)
		{
			Amount = currencyAmount;
			gameObject.SetActive(true);
		}

		public void Show(int currencyAmount)
		{
			PrepareView(currencyAmount);
			// Example: an amount of 50 shows as "+50".
			amountField.text = $"+{currencyAmount}";
			currencyImage.SetActive(true);
			CoroutineManager.StartCoroutine(RebuildLayout());
			OnCurrencyShow.Dispatch(Amount);
		}

		private IEnumerator RebuildLayout()
		{
			// Waiting until the end of the frame lets the new text and icon visibility settle
			// before the layout group is rebuilt to fit them.
			yield return new WaitForEndOfFrame();
			LayoutRebuilder.ForceRebuildLayoutImmediate(layoutGroupTransform);
		}

		public void ShowWithDoubleBonus(int currencyAmount)
		{
			PrepareView(currencyAmount);
			// In this mode the amount is stored and dispatched but not displayed.
			amountField.text = doubleText;
			currencyImage.SetActive(false);
			CoroutineManager.StartCoroutine(RebuildLayout());
			OnCurrencyShow.Dispatch(Amount);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void SetActiveState()
		{
			statesButton.SetActiveState();
		}

		public void SetInactiveState()
		{
			statesButton.SetInactiveState();
		}
	}
}
