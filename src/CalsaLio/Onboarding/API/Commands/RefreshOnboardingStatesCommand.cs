/*
 * Command that makes the onboarding model recompute which gameplay UI elements are hidden. Init
 * must have run first.
 */
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Onboarding.API.Commands
{
    public class RefreshOnboardingStatesCommand : HBindCommand
    {
        [Inject] private IOnboardingModel onboardingModel { get; set; }

        public override void Execute()
        {
            onboardingModel.Refresh();
        }
    }
}
