/*
 * Pairs the customization window's views with their mediators, so each view gets its mediators
 * when it registers. Customization item buttons get two mediators: one for item logic and one for
 * button sound.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.GameplayUI.TopBar.Currency;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Economy
{
	public class BindCustomizationWindowCommand : HBindCommand
	{
		// METHODS

		public override void Execute()
		{
			mediationBinder.BindView<CustomizationItemButton>()
			               .ToMediator<CustomizationItemMediator>()
			               .ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<SoftCurrencyView>().ToMediator<SoftCurrencyMediator>();
			mediationBinder.BindView<SoftCurrencyIcon>().ToMediator<SoftCurrencyIconMediator>();
			mediationBinder.BindView<RetentionBonusButton>().ToMediator<RetentionBonusMediator>();
		}
	}
}
