namespace CalsaLio.GameplayUI.Config
{
    /// <summary>
    /// If can be overridden, add a flag "Overridable" in this enum comment
    /// </summary>
    public enum GameplayUIColorType
    {
        MainColor, // Overridable
        ResumeButton,
        ContinueBackground,
        ContinueOutline,
        TopBar, // Overridable
        SkipContinueButtonBackground,
        CustomizationButtonBackground,
        CustomizationButtonContent,
        RetentionTimer,
        LettersButtonBackground,
        LettersButtonContent,
        ChallengesButtonBackground,
        ChallengesButtonContent,
        /// <summary>
        /// Custom stands for a colour that is not one of the named slots.
        /// </summary>
        Custom
    }
}
