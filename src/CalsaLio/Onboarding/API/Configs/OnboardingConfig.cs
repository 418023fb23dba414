/*
 * Asset listing the gameplay UI onboarding rules, shown in the inspector with each entry titled by
 * its element type.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using UnityEngine;
using CalsaLio.Utils.Attributes;

namespace CalsaLio.Onboarding.API.Configs
{
    [CreateAssetMenu(fileName = "OnboardingConfig", menuName = "CalsaLio/Onboarding/OnboardingConfig")]
    public class OnboardingConfig : AbstractConfig
    {
        [SerializeField]
        [ArrayElementTitle("elementType")]
        private List<GameplayUIOnboardingRule> rules;
        
        public List<GameplayUIOnboardingRule> Rules => rules;

        public override void ValidateConfig()
        {
            var addedElements = new HashSet<GameplayUI.Config.GameplayUIElementType>();
            // HashSet.Add returns false on a repeat, so All stops at the first duplicate element.
            // Two entries for the same element give an error log but leave the list unchanged.
            var isValid = Rules.All(x => addedElements.Add(x.ElementType));
            if (!isValid)
            {
                Debug.LogErrorFormat("[OnboardingConfig] Duplicated Elements detected. Add new rules to already existing objects instead of duplicating Elements");
            }
        }
    }
}
