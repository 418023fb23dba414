/*
 * On click, dispatches the clear-data signal and then calls DisableButton on its view.
 */
using CalsaLio.ClearData.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
    public class ConfirmClearDataButtonMediator : HButtonMediator<ConfirmClearDataButton>
    {
        [Inject]
        private ClearDataSignal clearDataSignal;

        protected override void OnClick()
        {
            clearDataSignal.Dispatch();
            View.DisableButton();
        }
    }
}
