using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Commands
{
	/// <summary>
	/// Loads the retention bonus config and starts its timer; needs the economy initialized.
	/// </summary>
	public class InitRetentionBonusCommand : HCommand
	{
		[Inject] private IRetentionBonusModel retentionBonusModel;

		public override void Execute()
		{
			retentionBonusModel.Init();
		}
	}
}
