using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Commands
{
	/// <summary>
	/// Refreshes bonuses that can be received from retention bonus or letters bonus providers.
	/// </summary>
	public class RefreshBonusesCommand : HCommand
	{
		/// <summary>
		/// Refreshes both bonus providers.
		/// </summary>
		[Inject] private IRetentionBonusModel retentionBonusModel;
		[Inject] private ILettersBonusModel   lettersBonusModel;

		public override void Execute()
		{
			// keepProgress: the time already waited is kept.
			retentionBonusModel.Refresh(true);
			lettersBonusModel.Refresh();
		}
	}
}
