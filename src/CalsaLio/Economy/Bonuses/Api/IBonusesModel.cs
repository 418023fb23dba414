/*
 * Classifies a customization ID as a retention bonus, a letter quest bonus or a bonus item.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IBonusesModel
    {
        bool IsRetentionBonus(CustomizationID id);
        bool IsLetterQuestBonus(CustomizationID id);
        bool IsBonusItem(CustomizationID id);
    }
}
