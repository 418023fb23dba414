using CalsaLio.Core;
using CalsaLio.GDPR.API;
using CalsaLio.Loader;
using CalsaLio.Strange;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Starts the program from the Splash scene as a returning player (consent stored) and runs it to
    /// the menu: Core, GameplayUI and Gameplay loaded, every context started as the program joins them.
    /// </summary>
    public static class GameStart
    {
        public static CoreContext ToMenu()
        {
            PlayerConsents.SetGDPRConsent();
            PlayerConsents.SetAdsConsent(true);
            Engine.LoadFirstScene(SceneName.SPLASH);
            Engine.Run(3f);
            return HContext.GetContext<CoreContext>();
        }

        /// <summary>
        /// A binding of the running program, as the core context (or the contexts it shares with) holds it.
        /// </summary>
        public static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();
    }
}
