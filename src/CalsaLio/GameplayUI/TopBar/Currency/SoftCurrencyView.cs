/*
 * Shows an integer amount as plain digits, so 1500 appears as "1500".
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Currency
{
  public class SoftCurrencyView : HText
  {
    public void SetCurrencyAmount(int amount)
    {
      SetText(amount.ToString("0"));
    }

    public void Hide()
    {
      gameObject.SetActive(false);
    }
  }
}
