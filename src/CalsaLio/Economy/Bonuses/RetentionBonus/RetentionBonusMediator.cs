/*
 * Keeps the gift button showing the current bonus and its countdown by listening to the model's
 * change and timer events, and collects the bonus on click.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
	/// <summary>
	/// Keeps the gift button in step with the retention bonus; a click collects it once ready.
	/// </summary>
	public class RetentionBonusMediator : HButtonMediator<RetentionBonusButton>
	{
		[Inject] private IRetentionBonusModel retentionBonusModel;
		[Inject] private IEconomyModel economyModel;

		public override void OnRegister()
		{
			base.OnRegister();
			retentionBonusModel.OnChangeBonus.AddListener(OnChangeBonus);
			retentionBonusModel.OnTimerUpdate.AddListener(View.SetSecondsLeft);
			// Called once directly, after the listeners are added, so the button shows the current
			// state before the first event arrives.
			OnChangeBonus(retentionBonusModel.GetBonusData());
		}

		public override void OnRemove()
		{
			base.OnRemove();
			retentionBonusModel.OnChangeBonus.RemoveListener(OnChangeBonus);
			retentionBonusModel.OnTimerUpdate.RemoveListener(View.SetSecondsLeft);
		}

		private void OnChangeBonus(IBonusData bonus)
		{
			// With no bonus, SetBonus gets false and no icon is looked up.
			View.SetBonus(bonus != null, bonus?.GetIcon(economyModel));
			View.SetSecondsLeft(retentionBonusModel.SecondsToCollect);
		}

		protected override void OnClick()
		{
			retentionBonusModel.CollectItem();
		}
	}
}
