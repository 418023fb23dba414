/*
 * Builds the developer context that DevelopmentContextView creates in debug builds. It binds the
 * FPS counter, the options service and values taken from the view. On launch it dispatches
 * InitDevActionsSignal, whose command sequence registers the developer menu actions, and
 * HLaunchContextSignal also runs InitSRDebuggerCommand.
 */
using UnityEngine;
using CalsaLio.Development.API;
using CalsaLio.Development.Implementation.Commands;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Development.Implementation.Signals;
using CalsaLio.Development.Implementation.SRDebugger;
using CalsaLio.Development.Implementation.ConfigTabs;
using CalsaLio.Development.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Development.Context
{
    public class DevelopmentContext : HContext
    {
        private readonly DevelopmentContextView contextView;

        public DevelopmentContext(MonoBehaviour view) : base(view)
        {
            // This cast gives null if the view is not a DevelopmentContextView, and mapBindings
            // then fails at its first use of contextView.
            contextView = view as DevelopmentContextView;
        }

        #region Methods

        protected override void mapBindings()
        {
            injectionBinder.Bind<IFPSCounterModel>().To<FPSCounterModel>().ToSingleton();
            mediationBinder.BindView<FPSCounterText>().ToMediator<FPSCounterTextMediator>();

            // This named int feeds AddIncreseSoftCurrencyDevAction's
            // [Inject(DevKeys.SoftCurrencyValue)] field, so changing the view's value changes the
            // amount each tap adds.
            injectionBinder.Bind<int>().ToValue(contextView.SoftCurrencyValue)
                .ToName(DevKeys.SoftCurrencyValue);
            // The view's FPS and ConfigsWindow properties convert the serialized spawner fields to
            // these types through PrefabSpawner.
            injectionBinder.Bind<FPSCounterText>().ToValue(contextView.FPS);
            injectionBinder.Bind<ConfigsWindow>().ToValue(contextView.ConfigsWindow);
            // Only the options service is CrossContext; the FPS model and the view values stay
            // local to this context.
            injectionBinder.Bind<IHOptionsService>().To<HOptionsService>()
                .ToSingleton()
                .CrossContext();
            
            commandBinder.Bind<InitDevActionsSignal>()
                .To<AddIncreseSoftCurrencyDevAction>()
                .To<AddToggleFPSDevAction>()
                .To<AddLogConfigsDevAction>()
                .To<AddClearPrefsAndQuitAction>()
                .To<AddFreeLetterAction>()
                .To<AddSpeedUpNewWordAction>()
                .To<AddToggleTopBarDevAction>()
                .To<AddTimeScaleOptionCommand>()
                .To<AddBannerActions>()
                .To<AddSafeAreaAction>()
                .To<AddToggleChromakeyModeDevAction>()
                .To<AddToggleTopBarDevAction>()
                .To<AddClearPrefsAndQuitAction>()
                .To<AddLogConfigsDevAction>()
                .To<AddToggleFPSDevAction>()
                .To<AddIncreseSoftCurrencyDevAction>()
                .InSequence();
            
            commandBinder.Bind<HLaunchContextSignal>().To<InitSRDebuggerCommand>();
        }

        public override void Launch()
        {
            base.Launch();
            
            // Init dev menu commands
            var signal = injectionBinder.GetInstance<InitDevActionsSignal>();
            // The dispatch comes after base.Launch, so the dev actions are added only once the
            // context has launched.
            signal.Dispatch();
        }

        #endregion
    }
}
