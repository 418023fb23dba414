using CalsaLio.Windows;
using TMPro;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
	/// <summary>
	/// Window telling the player how much soft currency the bonus gave.
	/// </summary>
	public class CurrencyBonusWindow : Window
	{
		[SerializeField] private TMP_Text amountText;
		[SerializeField] private CanvasGroup info;

		/// <summary>
		/// Faded in by the mediator once the window is shown.
		/// </summary>
		public CanvasGroup Info => info;

		public void SetAmount(int amount)
		{
			amountText.text = $"+{amount}";
		}
	}
}
