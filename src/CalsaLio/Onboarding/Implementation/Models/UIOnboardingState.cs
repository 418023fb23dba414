/*
 * Pairs a config rule with a flag telling whether its element was revealed. The flag can only
 * change from false to true.
 */
using CalsaLio.Onboarding.API.Configs;

namespace CalsaLio.Onboarding.Implementation.Models
{
    public class UIOnboardingState
    {
        public UIOnboardingState(GameplayUIOnboardingRule configRule, bool wasTriggered)
        {
            ConfigRule = configRule;
            WasTriggered = wasTriggered;
        }

        public GameplayUIOnboardingRule ConfigRule { get; private set; }
        public bool WasTriggered { get; private set; }

        public void SetTriggered() => WasTriggered = true;
    }
}
