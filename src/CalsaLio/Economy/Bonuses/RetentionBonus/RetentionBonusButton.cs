using System;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
	/// <summary>
	/// Customization window button showing the gift on offer and its countdown, or a ready sign.
	/// </summary>
	public class RetentionBonusButton : HButton
	{
		[SerializeField] private Image icon;
		[SerializeField] private TimerField timer;
		[SerializeField] private GameObject readySign;

		/// <summary>
		/// Without a bonus the whole button is hidden.
		/// </summary>
		public void SetBonus(bool hasBonus, Sprite bonusIcon)
		{
			gameObject.SetActive(hasBonus);
			icon.sprite = bonusIcon;
		}

		public void SetSecondsLeft(int seconds)
		{
			timer.gameObject.SetActive(seconds > 0);
			timer.SetTime(TimeSpan.FromSeconds(seconds));
			readySign.SetActive(seconds <= 0);
		}
	}
}
