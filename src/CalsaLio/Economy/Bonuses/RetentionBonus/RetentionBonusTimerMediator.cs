/*
 * Shows the retention bonus countdown. Timer ticks go straight to the view, and a bonus change
 * refreshes the countdown from the model's SecondsToCollect. That refresh also runs once on
 * register, so the view starts with the current value.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
	/// <summary>
	/// Feeds the bottom-bar countdown from the retention bonus timer.
	/// </summary>
	public class RetentionBonusTimerMediator : HMediator<RetentionBonusTimerView>
	{
		[Inject] private IRetentionBonusModel retentionBonusModel;

		public override void OnRegister()
		{
			retentionBonusModel.OnTimerUpdate.AddListener(View.SetSecondsLeft);
			retentionBonusModel.OnChangeBonus.AddListener(OnChangeBonus);
			OnChangeBonus(retentionBonusModel.GetBonusData());
		}

		public override void OnRemove()
		{
			retentionBonusModel.OnTimerUpdate.RemoveListener(View.SetSecondsLeft);
			retentionBonusModel.OnChangeBonus.RemoveListener(OnChangeBonus);
		}

		private void OnChangeBonus(IBonusData bonus)
		{
			View.SetSecondsLeft(retentionBonusModel.SecondsToCollect);
		}
	}
}
