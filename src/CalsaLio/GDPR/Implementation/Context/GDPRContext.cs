/*
 * Binds the GDPR scene's context. It binds a singleton window model, the WindowFactory found in
 * the scene and a singleton async loader model, then pairs the terms window, accept button and ads
 * consent toggle with their mediators. After binding, the post-bindings signal runs
 * InitWindowModelCommand in sequence. The launch signal runs LaunchCommand, which either opens the
 * terms window or moves on to the core scene.
 */
using CalsaLio.AsyncLoader;
using CalsaLio.GDPR.API;
using CalsaLio.GDPR.Implementation.Mediators;
using CalsaLio.Settings.API;
using CalsaLio.Settings.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.GDPR.Implementation.Context
{
	[UsedImplicitly]
	public class GDPRContext : HContext
	{
		public GDPRContext(MonoBehaviour view) : base(view) { }
		
		protected override void mapBindings()
		{
			base.mapBindings();
			injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton();
			// FindObjectOfType runs once, at binding time, so the WindowFactory must already be in
			// a loaded scene; if none is found, null is bound.
			injectionBinder.Bind<WindowFactory>().ToValue(Object.FindObjectOfType<WindowFactory>());
			injectionBinder.Bind<IAsyncLoaderModel>().To<AsyncLoaderModel>().ToSingleton();
			
			mediationBinder.BindView<TermsAndConditionsWindow>().ToMediator<TermsAndConditionsWindowMediator>();
			// The accept button gets two mediators, so one click both stores consent and runs
			// CloseWindowButtonMediator.
			mediationBinder.BindView<AcceptTermsButton>().ToMediator<AcceptTermsButtonMeditator>()
				.ToMediator<CloseWindowButtonMediator>();
			mediationBinder.BindView<AdsConsentToggle>().ToMediator<AdsConsentToggleMediator>();
			
			commandBinder.Bind<HPostContextBindingsSignal>().To<InitWindowModelCommand>().InSequence();
			commandBinder.Bind<HLaunchContextSignal>().To<LaunchCommand>();
		}
	}
}
