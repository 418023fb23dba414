/*
 * Serializable condition made of a rule type and a threshold that the statistic must reach or
 * exceed.
 */
using System;
using UnityEngine;

namespace CalsaLio.Onboarding.API.Configs
{
    [Serializable]
    public class OnboardingRule
    {
        [SerializeField]
        private OnboardingRuleType type;

        [SerializeField]
        private int value;

        public OnboardingRuleType Type => type;
        public int Value => value;
    }
}
