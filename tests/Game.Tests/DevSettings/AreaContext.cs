using System;
using System.Collections.Generic;
using System.Reflection;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics;
using CalsaLio.Auth;
using CalsaLio.Challenges.API.Models;
using CalsaLio.ClearData.ContextBinding;
using CalsaLio.Config;
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.Commands;
using CalsaLio.Development.Implementation.Models;
using CalsaLio.Economy;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.LetterCollection.API;
using CalsaLio.Onboarding.ContextBinding;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using UnityEngine;

namespace Game.Tests.DevSettings
{
    /// <summary>
    /// Binds onboarding, clear data and the dev context the way CoreContext does, with the Core scene's
    /// development context beside it; the models of other areas they read are stubs.
    /// </summary>
    public class AreaContext : HContext
    {
        public AreaContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            Bind<IAnalyticsService>();
            Bind<IAnalyticsUserID>();
            Bind<IAuthService>();
            Bind<ILetterQuestModel>();
            Bind<IChallengesModel>();
            Bind<IEconomyModel>();
            injectionBinder.Bind<IDevCustomActionsModel>().Bind<IDevCustomOptionsModel>().To<DevCustomisationModel>().ToSingleton().CrossContext();
            Bind<IBannerAdsModel>();
            injectionBinder.Bind<IChromakeyModel>().To<ChromakeyModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ToggleTopBarVisibilitySignal>().ToSingleton().CrossContext();
            commandBinder.Bind<HMapContextBindingsSignal>().To<BindOnboardingCommand>().To<BindClearDataCommand>()
                .To<BindStatisticsCommand>().To<BindConfigCommand>().InSequence();
            commandBinder.Bind<HPostContextBindingsSignal>().To<InitConfigCommand>().To<TryStartDevContextCommand>().InSequence();
        }

        private void Bind<T>() => injectionBinder.Bind<T>().ToValue(Stub.Of<T>()).CrossContext();

        public static AreaContext Create()
        {
            Stub.Values.Clear();
            Stub.Cleared = 0;
            new GameObject("AreaContext").AddComponent<AreaContextView>();
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Core/DevelopmentContext"));
            Engine.Frame();
            return GetContext<AreaContext>();
        }

        public T Get<T>() => injectionBinder.GetInstance<T>();
    }

    public class AreaContextView : HContextView<AreaContext>
    {
    }

    /// <summary>
    /// Any interface: a member returns its value in Values (by getter or method name), else true
    /// for bools and the default otherwise; ClearData counts the analytics wipes.
    /// </summary>
    public class Stub : DispatchProxy, IClearData
    {
        public static readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public static int Cleared;

        public static T Of<T>() => Create<T, Stub>();

        public void ClearData() => Cleared++;

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var type = method.ReturnType;
            if (Values.TryGetValue(method.Name.Replace("get_", ""), out var value))
            {
                return value;
            }
            return type == typeof(bool) ? true : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
