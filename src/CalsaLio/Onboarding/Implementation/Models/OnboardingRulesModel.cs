/*
 * Checks whether an onboarding rule is met. The element's feature must be enabled, and then the
 * rule type selects games played, time spent or lifetime letters collected, which must reach the
 * rule's value.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.Onboarding.API.Configs;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Onboarding.Implementation.Models
{
    [UsedImplicitly]
    public class OnboardingRulesModel
    {
        [Inject] private UIFeatureEnabledModel uiFeatureEnabledModel { get; set; }
        [Inject] private ILifetimeStatistics lifetimeStatistics { get; set; }
        [Inject] private ILetterQuestModel letterQuestModel { get; set; }
        [Inject] private ITimeSpentStatistics timeSpentModel { get; set; }

        public bool IsUIOnboardingRuleCompleted(GameplayUIOnboardingRule uiRule) =>
            uiFeatureEnabledModel.IsEnabled(uiRule.ElementType)
            && IsOnboardingRuleCompleted(uiRule.Rule);

        private bool IsOnboardingRuleCompleted(OnboardingRule rule)
        {
            // A rule type not handled below stays incomplete.
            var isComplete = false;
            switch (rule.Type)
            {
                case OnboardingRuleType.GamesPlayed:
                    // With value 3, three games played completes the rule and two do not.
                    isComplete = lifetimeStatistics.GamesPlayed >= rule.Value;
                    break;
                case OnboardingRuleType.TimePassed:
                    // Compared with the value in whatever unit GetTime returns.
                    isComplete = timeSpentModel.GetTime() >= rule.Value;
                    break;
                case OnboardingRuleType.LettersCollected:
                    isComplete = letterQuestModel.LettersCollectedLifetime >= rule.Value;
                    break;
            }

            return isComplete;
        }
    }
}
