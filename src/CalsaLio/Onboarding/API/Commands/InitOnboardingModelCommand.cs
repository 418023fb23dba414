/*
 * Command that calls Init on the injected onboarding model, which must happen before any Refresh.
 */
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Onboarding.API.Commands
{
    public class InitOnboardingModelCommand : HCommand
    {
        [Inject] private IOnboardingModel onboardingModel { get; set; }
        
        public override void Execute()
        {
            onboardingModel.Init();
        }
    }
}
