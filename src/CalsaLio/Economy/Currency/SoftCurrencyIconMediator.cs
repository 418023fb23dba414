/*
 * Configures a SoftCurrencyIcon once, at registration. The EconomyConfig flag can hide it;
 * otherwise it gets the regular or high resolution sprite from the economy model.
 */
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    public class SoftCurrencyIconMediator : HMediator<SoftCurrencyIcon>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IConfigService configService;
        
        
        public override void OnRegister()
        {
            EconomyConfig economyConfig = configService.GetConfig<EconomyConfig>();
            // Returning here skips setting the sprite. No later config change is listened for
            // here.
            if (economyConfig.shouldHideSoftCurrency)
            {
                View.Hide();
                return;
            }
            
            var icon = View.UseHighResolution ? 
                economy.SoftCurrencyHighResIcon : 
                economy.SoftCurrencyIcon;
            
            View.SetIcon(icon);
        }
    }
}
