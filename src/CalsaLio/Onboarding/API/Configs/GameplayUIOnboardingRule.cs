/*
 * Serializable config entry tying one gameplay UI element to an onboarding rule and a priority.
 * The onboarding model sorts entries by priority, with lower values evaluated first.
 */
using System;
using CalsaLio.GameplayUI.Config;
using UnityEngine;

namespace CalsaLio.Onboarding.API.Configs
{
    [Serializable]
    public class GameplayUIOnboardingRule
    {
        [SerializeField]
        private GameplayUIElementType elementType;

        [SerializeField]
        private int priority;

        [SerializeField]
        private OnboardingRule rule;

        public GameplayUIElementType ElementType => elementType;

        public int Priority => priority;

        public OnboardingRule Rule => rule;
    }
}
