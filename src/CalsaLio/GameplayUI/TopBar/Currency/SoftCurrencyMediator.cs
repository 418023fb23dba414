/*
 * Shows the soft currency amount, setting it at registration and on each economy update. When the
 * economy config's hide flag is set, the view is deactivated but its text is still filled.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Currency
{
  public class SoftCurrencyMediator : HMediator<SoftCurrencyView>
  {
    [Inject] private IEconomyModel economy;
    [Inject] private IConfigService configService;

    public override void OnRegister()
    {
      economy.OnSoftCurrency.AddListener(OnSoftCurrency);
      InitializeView();
    }

    private void InitializeView()
    {
      var configs = configService.GetConfig<EconomyConfig>();
      if(configs.shouldHideSoftCurrency)
      {
        View.Hide();
      }
      View.SetCurrencyAmount(economy.SoftCurrency);
    }


    private void OnSoftCurrency(SoftCurrencyUpdateData data)
    {
      View.SetCurrencyAmount(data.amount);
    }

    public override void OnRemove()
    {
      economy.OnSoftCurrency.RemoveListener(OnSoftCurrency);
    }
  }
}
