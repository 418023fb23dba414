/*
 * Binds the bottom bar views to their mediators. The customization and remove-ads buttons also get
 * HButtonSoundMediator. The ready-info view and the retention bonus timer get only their own
 * mediator. CustomizationButton's binding created here is the one BindGameplayUIAnalyticsCommand
 * extends.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.GameplayUI.BottomMenu
{
	public class BindBottomBarCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<CustomizationButton>()
				.ToMediator<CustomizationButtonMediator>()
				.ToMediator<HButtonSoundMediator>();

			mediationBinder.BindView<CustomizationItemReadyInfo>()
				.ToMediator<CustomizationItemReadyInfoMediator>();

			mediationBinder.BindView<RetentionBonusTimerView>()
				.ToMediator<RetentionBonusTimerMediator>();
			
			mediationBinder.BindView<RemoveAdsBottomButton>()
				.ToMediator<RemoveAdsBottomButtonMediator>()
				.ToMediator<HButtonSoundMediator>();
		}
	}
}
