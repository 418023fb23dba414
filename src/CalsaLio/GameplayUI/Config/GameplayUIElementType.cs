/*
 * Identifies each gameplay UI element, from buttons and score labels to fade and cross-promo;
 * Empty is first, so it has the value zero.
 */
namespace CalsaLio.GameplayUI.Config
{
    public enum GameplayUIElementType
    {
        Empty,
        PauseButton,
        SettingsButton,
        LeaderboardsButton,
        MoreGamesButton,
        Score,
        BestScore,
        CurrencyAmount,
        CustomizationButton,
        LetterQuestButton,
        ChallengesButton,
        ResumeButton,
        RestartButton,
        RemoveAdsButton,
        Fade,
        CrossPromoButton
    }
}
