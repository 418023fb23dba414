using CalsaLio.AsyncLoader;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows.Audio;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Windows.Context
{
	/// <summary>
	/// Context of the windows in the Core scene. Its view does not start it: the core context does,
	/// in its post bindings (StartWindowContextCommand), so the window binders find the core
	/// bindings.
	/// </summary>
	[UsedImplicitly]
	public class WindowContext : HContext
	{
		public WindowContext(MonoBehaviour view) : base(view) { }

		protected override void mapBindings()
		{
			base.mapBindings();

			// Cross-context: core commands and the gameplay UI open windows and the loader too.
			injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton().CrossContext();
			// The WindowFactory of the scene; windows are created under it.
			injectionBinder.Bind<WindowFactory>().ToValue(Object.FindObjectOfType<WindowFactory>()).CrossContext();
			injectionBinder.Bind<IAsyncLoaderModel>().To<AsyncLoaderModel>().ToSingleton().CrossContext();

			mediationBinder.BindView<CloseWindowButton>().ToMediator<CloseWindowButtonMediator>()
				.ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<WindowSound>().ToMediator<WindowSoundMediator>();

			// Each part binds its window views here, in order; BindWindowsAnalyticsCommand goes last,
			// as it adds mediators to the bindings made before it.
			commandBinder.Bind<HMapContextBindingsSignal>()
				.To<Profile.Avatars.BindAvatarsWindowCommand>()
				.To<Economy.Bonuses.Currency.Commands.BindCurrencyBonusWindowCommand>()
				.To<Economy.BindCustomizationWindowCommand>()
				.To<Feedback.ContextBinding.BindFeedbackWindowCommand>()
				.To<Leaderboards.BindLeaderboardsWindowCommand>()
				.To<LetterCollection.ContextBinding.BindLettersWindowCommand>()
				.To<BindQuitWindowCommand>()
				.To<Rate.ContextBinding.BindRaterWindowCommand>()
				.To<Purchases.Commands.BindRemoveAdsWindowButtonCommand>()
				.To<Purchases.Commands.BindRestorePurchasesButtonCommand>()
				.To<Result.ContextBinding.BindResultWindowCommand>()
				.To<Settings.ContextBinding.BindSettingsWindowCommand>()
				.To<Challenges.ContextBinding.BindChallengesWindowCommand>()
				.To<BindWindowsAnalyticsCommand>()
				.InSequence();

			commandBinder.Bind<HPostContextBindingsSignal>()
				.To<InitWindowModelCommand>()
				.InSequence();
		}
	}
}
