/*
 * Static entry point holding one facade each for gameplay, economy, utilities, development and
 * purchases, all built from one instance provider. The properties stay null until Init runs.
 * Calling Init again first disposes any previous facade that implements IDisposable, which
 * detaches its signal listeners, then replaces all five.
 */
using System;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.framework.api;

namespace CalsaLio.API
{
    public static class HApi
    {
        public static HGameplay Gameplay { get; private set; }
        public static HEconomy Economy { get; private set; }
        public static HUtils Utils { get; private set; }
        public static HDevelopment Development { get; private set; }
        public static HPurchases Purchases { get; private set; }

        public static void Init(IInstanceProvider instanceProvider)
        {
            TryDispose(Gameplay);
            TryDispose(Economy);
            TryDispose(Utils);
            TryDispose(Development);
            TryDispose(Purchases);
            
            Gameplay = new HGameplay(instanceProvider);
            Economy = new HEconomy(instanceProvider);
            Utils = new HUtils(instanceProvider);
            Development = new HDevelopment(instanceProvider);
            Purchases = new HPurchases(instanceProvider);
        }
        
        /// <summary>
        /// Skips null on the first Init and skips facades without IDisposable.
        /// </summary>
        private static void TryDispose(object target)
        {
            if (target is IDisposable disposable)
                disposable.Dispose();
        }
    }
}
