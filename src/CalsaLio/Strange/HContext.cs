using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Base class for creating Contexts with CalsaLio library
    /// </summary>
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public abstract class HContext : MVCSContext
    {
        /// <summary>
        /// Holds one context per concrete type; creating a second context of the same type replaces
        /// the first entry.
        /// </summary>
        private static readonly Dictionary<Type, HContext> contextMap = new Dictionary<Type, HContext>();

        /// <summary>
        /// Construct a context specifying the view object it is to wrap
        /// </summary>
        /// <param name="view">The view instance attached to this Context.</param>
        protected HContext(MonoBehaviour view) : base(view, true)
        {
            // Registration happens in the constructor, so the context can be found before Start or
            // Launch run.
            contextMap[GetType()] = this;
        }

        public static T GetContext<T>() where T : HContext
        {
            var type = typeof(T);

            // Returns null when no context of exactly type T has been registered or it was
            // removed.
            return contextMap.ContainsKey(type) ? contextMap[type] as T : null;
        }

        /// <summary>
        /// Override base core bindings to use <see cref="SignalCommandBinder"/> and bind common signals.
        /// </summary>
        protected override void addCoreComponents()
        {
            base.addCoreComponents();

            // The default command binder is removed first so the signal-based binder is the only
            // binding for the interface.
            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();

            injectionBinder.Bind<HMapContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HPostContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HLaunchContextSignal>().ToSingleton();
        }

        /// <summary>
        /// Get <see cref="HMapContextBindingsSignal"/> instance and dispatch it.
        /// </summary>
        protected override void postBindings()
        {
            // Mapping listeners run before the base bindings, and the post signal only after them,
            // so post listeners see every binding.
            injectionBinder.GetInstance<HMapContextBindingsSignal>().Dispatch();

            base.postBindings();

            injectionBinder.GetInstance<HPostContextBindingsSignal>().Dispatch();
        }

        /// <summary>
        /// Get <see cref="HLaunchContextSignal"/> instance and dispatch it.
        /// </summary>
        public override void Launch()
        {
            base.Launch();

            // Dispatched after the base launch so listeners run with the context fully started.
            injectionBinder.GetInstance<HLaunchContextSignal>().Dispatch();
        }

        /// <summary>
        /// Removes the context from the map to avoid memory leaks
        /// </summary>
        public void RemoveFromMap()
        {
            // Removes only this context, so a newer context of the same type that replaced it stays.
            if (contextMap.TryGetValue(GetType(), out var context) && context == this)
            {
                contextMap.Remove(GetType());
            }
        }
    }
}
