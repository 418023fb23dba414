using System;
using strange.extensions.context.impl;
using UnityEngine.Rendering;
using UnityEngine;

namespace CalsaLio.Strange 
{
    /// <summary>
    /// This method is a base context view.
    /// It initialize a new context and starts the context.
    /// Use this class if you want a default context struct from BravoVio
    /// </summary>
    public abstract class HContextView<T> : ContextView where T : HContext
    {
        [SerializeField] private bool autoStartContext = true;

        /// <summary>
        /// This method is called before all state of the game is set.
        /// It creates a new instance of the context.
        /// </summary>
        protected virtual void Awake()
        {
            // T must have a public constructor taking this view as its single argument, or
            // creation throws at runtime.
            context = (T) Activator.CreateInstance(typeof(T), (object)this);
        }

        /// <summary>
        /// This method starts the context.
        /// </summary>
        private void Start()
        {
            // When disabled, the context is created but something else must call Start on it.
            if(autoStartContext)
                context.Start();
        }

        /// <summary>
        /// This method is used to destroy the context and clear the memory
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Unregisters the context so the static map does not keep the destroyed scene alive.
            if(context != null)
                ((HContext)context)?.RemoveFromMap();
        }
    }
}
