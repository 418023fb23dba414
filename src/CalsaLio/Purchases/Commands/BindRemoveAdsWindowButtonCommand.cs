/*
 * Pairs the remove-ads settings button view with its mediator in the mediation binder.
 */
using CalsaLio.Settings.API;
using CalsaLio.Settings.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class BindRemoveAdsWindowButtonCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RemoveAdsSettingsButton>().ToMediator<RemoveAdsSettingsButtonMediator>();
        }
    }
}
