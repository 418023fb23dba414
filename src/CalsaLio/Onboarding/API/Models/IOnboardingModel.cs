/*
 * Decides, for each gameplay UI element, whether onboarding allows showing it.
 */
using CalsaLio.GameplayUI.Config;

namespace CalsaLio.Onboarding.API.Models
{
    public interface IOnboardingModel
    {
        void Init();
        void Refresh();

        bool CanShow(GameplayUIElementType elementType);
    }
}
