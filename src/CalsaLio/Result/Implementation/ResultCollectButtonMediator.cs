/*
 * When it registers, switches the collect button's label to OK if the economy config hides soft
 * currency; otherwise it leaves the label unchanged.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Strange;

namespace CalsaLio.Result.Implementation
{
    public class ResultCollectButtonMediator : HMediator<ResultCollectButton>
    {
        [Inject] private IConfigService configService;

        public override void OnRegister()
        {
            EconomyConfig config = configService.GetConfig<EconomyConfig>();
            if (config.shouldHideSoftCurrency)
                View.SetupDisabledCurrency();
        }
    }
}
