// Stand-in for StrangeIoC's mediation (strange.extensions.mediation.api / impl): a View registers
// with the nearest ContextView above it (in Awake, or in Start at the latest, when it falls back to
// Context.firstContext); its context adds the mediators bound to the view's exact type as
// components of the view's GameObject, injects them (the view is injectable by its type) and calls
// OnRegister; when the view is destroyed they get OnRemove.
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public class MediationException : Exception
    {
        public MediationException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// IView declares no members in this stub, unlike StrangeIoC's IView, which declares the
    /// registration flags a view exposes, such as registeredWithContext.
    /// </summary>
    public interface IView
    {
    }

    public interface IMediationBinding
    {
        IMediationBinding ToMediator<T>();
    }

    public interface IMediationBinder
    {
        IMediationBinding BindView<T>();
        IMediationBinding GetMediationBinding<T>();
        void Mediate(IView view);
        void Unmediate(IView view);
    }
}

namespace strange.extensions.mediation.impl
{
    using strange.extensions.mediation.api;

    public class View : MonoBehaviour, IView
    {
        [NonSerialized] private bool registered;
        [NonSerialized] private IContext registeredContext;

        protected virtual void Awake()
        {
            Register(false);
        }

        protected virtual void Start()
        {
            Register(true);
        }

        protected virtual void OnDestroy()
        {
            if (registered && registeredContext != null)
            {
                registeredContext.RemoveView(this);
            }
            registeredContext = null;
        }

        private void Register(bool lastTry)
        {
            if (registered)
            {
                return;
            }
            IContext context = null;
            for (var t = transform; t != null && context == null; t = t.parent)
            {
                var contextView = t.GetComponent<ContextView>();
                if (contextView != null)
                {
                    context = contextView.context;
                }
            }
            if (context == null && lastTry)
            {
                context = Context.firstContext;
            }
            if (context == null)
            {
                return;
            }
            registered = true;
            registeredContext = context;
            context.AddView(this);
        }
    }

    /// <summary>
    /// This Mediator implements no IMediator and has no injected contextView property, unlike
    /// StrangeIoC's Mediator, which has both.
    /// </summary>
    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class MediationBinding : IMediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public MediationBinding(Type viewType)
        {
            this.viewType = viewType;
        }

        public Type viewType { get; }

        public IMediationBinding ToMediator<T>() => ToMediator(typeof(T));

        public IMediationBinding ToMediator(Type mediator)
        {
            if (!typeof(Mediator).IsAssignableFrom(mediator))
            {
                throw new MediationException(mediator.FullName + " is not a Mediator (bound to " + viewType.FullName + ").");
            }
            if (!mediators.Contains(mediator))
            {
                mediators.Add(mediator);
            }
            return this;
        }
    }

    public class MediationBinder : IMediationBinder
    {
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        // By reference: a destroyed UnityEngine.Object compares equal to null.
        private readonly Dictionary<IView, List<Mediator>> mediated = new Dictionary<IView, List<Mediator>>(ReferenceEqualityComparer.Instance);
        private readonly HashSet<Mediator> inUse = new HashSet<Mediator>(ReferenceEqualityComparer.Instance);

        [Inject] public IInjectionBinder injectionBinder { get; set; }

        public IMediationBinding BindView<T>() => BindView(typeof(T));

        // A new binding for the type, replacing any earlier one in this binder.
        public IMediationBinding BindView(Type view)
        {
            var binding = new MediationBinding(view);
            bindings[view] = binding;
            return binding;
        }

        public IMediationBinding GetMediationBinding<T>() => GetMediationBinding(typeof(T));

        public IMediationBinding GetMediationBinding(Type view) => bindings.TryGetValue(view, out var binding) ? binding : null;

        public void Mediate(IView view)
        {
            var behaviour = view as MonoBehaviour;
            if (behaviour == null || mediated.ContainsKey(view) || !bindings.TryGetValue(view.GetType(), out var binding))
            {
                return;
            }
            var list = new List<Mediator>();
            mediated[view] = list;
            var extras = new Dictionary<Type, object> { [view.GetType()] = view, [binding.viewType] = view };
            // Views are injected before their mediators, as in StrangeIoC.
            ((InjectionBinder)injectionBinder).InjectWith(view, null);
            foreach (var type in binding.mediators.ToArray())
            {
                // A mediator component copied along with the view (Instantiate of a live object) is reused.
                var mediator = behaviour.gameObject.GetComponent(type) as Mediator;
                if (mediator == null || mediator.GetType() != type || inUse.Contains(mediator))
                {
                    mediator = (Mediator)behaviour.gameObject.AddComponent(type);
                }
                inUse.Add(mediator);
                list.Add(mediator);
                ((InjectionBinder)injectionBinder).InjectWith(mediator, extras);
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        public void Unmediate(IView view)
        {
            if (!mediated.TryGetValue(view, out var list))
            {
                return;
            }
            mediated.Remove(view);
            foreach (var mediator in list)
            {
                inUse.Remove(mediator);
                mediator.OnRemove();
            }
        }
    }
}
