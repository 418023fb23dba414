/*
 * Runs each time the window is shown. The info group starts transparent, fades in, stays for the
 * configured time, and then the window hides itself.
 */
using CalsaLio.Config;
using CalsaLio.Strange;
using CalsaLio.Windows;
using DG.Tweening;

namespace CalsaLio.Economy.Bonuses.Currency
{
	/// <summary>
	/// Fades the amount in, keeps it for the configured time, then closes the window.
	/// </summary>
	public class CurrencyBonusWindowMediator : HMediator<CurrencyBonusWindow>
	{
		[Inject] private IConfigService configService;
		[Inject] private IWindowModel windowModel;

		public override void OnRegister()
		{
			View.OnWindowShow += OnWindowShow;
		}

		public override void OnRemove()
		{
			View.OnWindowShow -= OnWindowShow;
		}

		private void OnWindowShow()
		{
			var visuals = configService.GetConfig<CurrencyBonusVisualsConfig>();
			View.Info.alpha = 0f;
			// Example: with a fade of 0.5 and a show time of 2, the window hides 2.5 s after
			// showing; SetUpdate(true) runs the sequence on unscaled time, and SetTarget lets it
			// be killed by the view.
			DOTween.Sequence()
			       .Append(View.Info.DOFade(1f, visuals.infoFadeInDuration))
			       .AppendInterval(visuals.infoShowDuration)
			       .AppendCallback(() => windowModel.Hide(View))
			       .SetTarget(View)
			       .SetUpdate(true);
		}
	}
}
