/*
 * States a customization button can show, from selected and owned through purchase, bonus and ad
 * options.
 */
namespace CalsaLio.Economy.Customization
{
    public enum CustomizationButtonState
    {
        Selected,
        Owned,
        RetentionBonus,
        LetterQuest,
        Blocked,
        ToBuyForSoftCurrency,
        ToBuyForRealCurrency,
        Ad
    }
}
