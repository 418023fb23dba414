/*
 * Opens the reward window for the injected bonus. A soft currency bonus gets a currency window
 * that shows the amount. Any other bonus gets a retention bonus window that shows the item icon.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Commands
{
	public class OpenBonusWindowCommand : HCommand
	{
		// DEPENDENCIES

		[Inject] protected IBonusData   bonusData;
		[Inject] protected WindowFactory windowFactory;
		[Inject] protected IEconomyModel economyModel;

		// PROPERTIES

		protected virtual Sprite Icon
		{
			// The icon is resolved through the economy model, and subclasses may override it.
			get { return bonusData.GetIcon(economyModel); }
		}

		// METHODS

		public override void Execute()
		{
			if (bonusData.IsSoftCurrencyBonus())
			{
				ShowCurrencyBonusWindow();
			}
			else
			{
				ShowItemBonusWindow();
			}
		}

		private void ShowCurrencyBonusWindow()
		{
			// Only the amount is passed on this path; the icon is never read.
			var windowConstructor = new CurrencyBonusWindowConstructor(bonusData.Amount);
			windowFactory.CreateWindow<CurrencyBonusWindow, CurrencyBonusWindowConstructor>(windowConstructor)
			             .Show();
		}

		private void ShowItemBonusWindow()
		{
			var windowConstructor = new RetentionBonusWindowConstructor(Icon);
			windowFactory.CreateWindow<RetentionBonusWindow, RetentionBonusWindowConstructor>(windowConstructor)
			             .Show();
		}
	}
}
