/*
 * Onboarding rule kinds numbered from 1, so zero matches no member.
 */
namespace CalsaLio.Onboarding.API.Configs
{
    public enum OnboardingRuleType
    {
        GamesPlayed = 1,
        TimePassed = 2,
        LettersCollected = 3,
    }
}
