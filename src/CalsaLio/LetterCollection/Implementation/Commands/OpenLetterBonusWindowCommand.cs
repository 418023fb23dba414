/*
 * Bonus window command that differs from its base only in the icon. Soft currency bonuses show the
 * letters bonus model's current icon, and any other bonus shows its own icon resolved through the
 * economy model.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.Economy.Bonuses.Commands;
using CalsaLio.LetterCollection.API;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class OpenLetterBonusWindowCommand : OpenBonusWindowCommand
    {
        [Inject]
        private ILettersBonusModel lettersBonusModel;

        protected override Sprite Icon
        {
            get
            {
                if (bonusData.IsSoftCurrencyBonus() == true)
                    return lettersBonusModel.GetCurrentIcon();

                return bonusData.GetIcon(economyModel);
            }
        }
    }
}
