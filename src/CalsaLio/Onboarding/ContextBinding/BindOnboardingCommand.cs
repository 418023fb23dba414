/*
 * Registers the onboarding model as a cross-context singleton under its interface. The
 * feature-enabled and rules models are registered as singletons of their own types, so each has
 * one shared instance.
 */
using CalsaLio.Strange;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Onboarding.Implementation.Models;

namespace CalsaLio.Onboarding.ContextBinding
{
    public class BindOnboardingCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IOnboardingModel>().To<OnboardingModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<UIFeatureEnabledModel>().ToSingleton();
            injectionBinder.Bind<OnboardingRulesModel>().ToSingleton();
        }
    }
}
