/*
 * Combines the retention bonus and letters bonus models to answer whether an item is offered as a
 * bonus.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.LetterCollection.API;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Bonuses
{
	[UsedImplicitly]
	public class BonusesModel : IBonusesModel
	{
		[Inject] private IRetentionBonusModel retentionBonusModel;
		[Inject] private ILetterQuestModel    letterQuestModel;
		[Inject] private ILettersBonusModel   lettersRewardModel;

		public bool IsRetentionBonus(CustomizationID id)
		{
			return retentionBonusModel.IsItemInBonus(id);
		}

		public bool IsLetterQuestBonus(CustomizationID id)
		{
			return lettersRewardModel.IsItemInBonus(id);
		}

		public bool IsBonusItem(CustomizationID id)
		{
			// Letter bonus items count here only while the letter quest is enabled, whereas
			// IsLetterQuestBonus ignores that flag.
			return retentionBonusModel.IsItemInBonus(id) || (letterQuestModel.IsEnabled && lettersRewardModel.IsItemInBonus(id));
		}
	}
}
