/*
 * Decides which gameplay UI elements stay hidden during onboarding. Init builds one state per
 * config rule, sorted by priority, and marks those whose element names are in the persisted
 * triggered list. For a player with more than one session and no saved list, every rule that is
 * already completed is marked triggered at once. Refresh reveals the completed, untriggered rules
 * sharing the priority of the first completed one, and hides every other untriggered element.
 * CanShow combines that hidden set with the feature switch, and triggered names are saved, so a
 * revealed element stays revealed.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Onboarding.API.Configs;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Utils.PlayerPrefs;
using System.Collections.Generic;
using System.Linq;

namespace CalsaLio.Onboarding.Implementation.Models
{
    [UsedImplicitly]
    public class OnboardingModel : IOnboardingModel
    {
        private const string BASE_KEY = "CalsaLio.Onboarding.";
        private const string TRIGGERED_STATES_KEY = "TriggredStates";

        [Inject] private IConfigService configService { get; set; }
        [Inject] private UIFeatureEnabledModel uiFeatureEnabledModel { get; set; }
        [Inject] private OnboardingRulesModel onboardingRulesModel { get; set; }
        [Inject] private ILifetimeStatistics lifetimeStatistics { get; set; }

        private HashSet<GameplayUIElementType> elementsToHide;
        private List<UIOnboardingState> onboardingStatesOrdered;

        /// <summary>
        /// Comma-separated element type names. Changing the key loses every saved triggered state.
        /// </summary>
        private readonly StringArrayPP triggeredOnboardingStates =
            new StringArrayPP(BASE_KEY + TRIGGERED_STATES_KEY, ',');
        
        public void Init()
        {
            BuildStatesList();
            // Must follow BuildStatesList, because it walks the ordered states.
            if (IsOldPlayer)
            {
                SetAllCompletedStatesTriggered();
            }
            // Created before Refresh, which clears it.
            elementsToHide = new HashSet<GameplayUIElementType>();
            Refresh();
            
            // A config change rebuilds the states, reading the saved triggered list again.
            OnboardingConfig.OnChanged += OnOnboardingConfigChanged;
        }
        
        /// <summary>
        /// A null saved list means nothing was ever written. With SessionsCount 3 and nothing
        /// saved, the player counts as old.
        /// </summary>
        private bool IsOldPlayer => lifetimeStatistics.SessionsCount > 1 && triggeredOnboardingStates.Value == null;

        private void BuildStatesList()
        {
            var triggered = triggeredOnboardingStates.Value;
            var triggeredStates = triggered == null
                ? new HashSet<string>()
                : new HashSet<string>(triggered);
            var statesList = new List<UIOnboardingState>();
            foreach (var uiRule in OnboardingConfig.Rules)
            {
                // Matched by the enum member's name, so renaming a member drops its triggered
                // status.
                var wasTriggered = triggeredStates.Contains(uiRule.ElementType.ToString());
                var state = new UIOnboardingState(uiRule, wasTriggered);
                statesList.Add(state);
            }
            // OrderBy is stable, so equal priorities keep their config order.
            onboardingStatesOrdered = statesList.OrderBy(x => x.ConfigRule.Priority).ToList();
        }

        private void OnOnboardingConfigChanged(AbstractConfig newConfig)
        {
            BuildStatesList();
        }

        private void SetAllCompletedStatesTriggered()
        {
            foreach (var state in onboardingStatesOrdered)
            {
                if (!state.WasTriggered && IsRuleCompleted(state.ConfigRule))
                {
                    SetUIOnboardingStateTriggered(state);
                }
            }
        }

        public void Refresh()
        {
            // Cleared first, so when every state is triggered nothing is hidden.
            elementsToHide.Clear();
            var notTriggeredStates = onboardingStatesOrdered.FindAll(x => !x.WasTriggered);
            if (notTriggeredStates.Count == 0)
            {
                return;
            }

            // Take A (priority 1, not completed), B and C (priority 2, completed) and D (priority
            // 3, completed). B sets the top priority to 2, so B and C are triggered while A and D
            // are hidden.
            var firstWithCompletedRule = notTriggeredStates.FirstOrDefault(x => IsRuleCompleted(x.ConfigRule));
            if (firstWithCompletedRule == null)
            {
                var notTriggeredElementTypes = notTriggeredStates
                    .Select(x => x.ConfigRule.ElementType);
                // When no rule is completed, every untriggered element is hidden.
                elementsToHide = new HashSet<GameplayUIElementType>(notTriggeredElementTypes);
                return;
            }
            var topPriority = firstWithCompletedRule.ConfigRule.Priority;
            foreach (var state in notTriggeredStates)
            {
                if (state.ConfigRule.Priority == topPriority && IsRuleCompleted(state.ConfigRule))
                {
                    SetUIOnboardingStateTriggered(state);
                }
                else
                {
                    elementsToHide.Add(state.ConfigRule.ElementType);
                }
            }
        }

        private bool IsRuleCompleted(GameplayUIOnboardingRule configRule) =>
            onboardingRulesModel.IsUIOnboardingRuleCompleted(configRule);

        private void SetUIOnboardingStateTriggered(UIOnboardingState state)
        {
            // Saved to prefs before the in-memory flag is set. AddUnique keeps the list free of
            // repeats.
            triggeredOnboardingStates.AddUnique(state.ConfigRule.ElementType.ToString());
            state.SetTriggered();
        }

        public bool CanShow(GameplayUIElementType elementType)
        {
            // An element without any rule is never in the hidden set, so only its feature switch
            // decides.
            return uiFeatureEnabledModel.IsEnabled(elementType) && !elementsToHide.Contains(elementType);
        }

        /// <summary>
        /// Fetched from the config service on every access.
        /// </summary>
        private OnboardingConfig OnboardingConfig => configService.GetConfig<OnboardingConfig>();
    }
}
