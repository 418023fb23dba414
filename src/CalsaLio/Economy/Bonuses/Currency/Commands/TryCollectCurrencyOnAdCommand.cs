using CalsaLio.Ads.API.Data;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	/// <summary>
	/// Finishes the currency bonus after a successful Currency ad: it hides the windows, collects
	/// (which opens the bonus window) and restarts the game.
	/// </summary>
	public class TryCollectCurrencyOnAdCommand : HCommand
	{
		[Inject] private AdResultData       resultData;
		[Inject] private ICurrencyBonusModel currencyBonus;
		[Inject] private GameRestartSignal   gameRestartSignal;
		[Inject] private IWindowModel        windowModel;

		public override void Execute()
		{
			// Results from other placements, and failed results, are ignored.
			if (resultData.placement == AdPlacement.Currency && resultData.result == AdResult.Finished)
			{
				windowModel.Hide();
				currencyBonus.Collect();
				gameRestartSignal.Dispatch();
			}
		}
	}
}
