// Stand-in for StrangeIoC's contexts (strange.extensions.context.api / impl): the first context
// built becomes Context.firstContext and later ones join it, sharing its cross-context injection
// binder. Start() = instantiateCoreComponents → mapBindings → postBindings, then Launch when built
// with autoMapping. Views that register before postBindings are kept and mediated there.
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public interface IContext
    {
        IContext Start();
        void AddView(object view);
        void RemoveView(object view);
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }

        protected virtual void OnDestroy()
        {
            if (context != null)
            {
                Context.Remove(context);
            }
        }
    }

    public class Context : IContext
    {
        private static Context first;

        private readonly List<Context> children = new List<Context>();
        private readonly bool autoLaunch;
        private bool started;
        private bool removed;
        internal readonly InjectionBinder crossContextBinder;

        public MonoBehaviour contextView;

        public Context(MonoBehaviour view, bool autoLaunch)
        {
            contextView = view;
            this.autoLaunch = autoLaunch;
            var root = (Context)firstContext;
            if (root == null)
            {
                first = this;
                crossContextBinder = new InjectionBinder();
            }
            else
            {
                crossContextBinder = root.crossContextBinder;
                root.AddContext(this);
            }
            addCoreComponents();
        }

        // Setting null forgets every context and the cross-context bindings (a fresh start).
        public static IContext firstContext
        {
            get
            {
                while (first != null && IsGone(first))
                {
                    Remove(first);
                }
                return first;
            }
            set => first = value as Context;
        }

        // Its context view was destroyed, or its scene no longer exists (Engine.Reset forgets the world
        // without OnDestroy).
        private static bool IsGone(Context context)
        {
            var view = context.contextView;
            return !ReferenceEquals(view, null) && (view == null || !view.gameObject.scene.IsValid());
        }

        internal static void Remove(IContext context)
        {
            if (!(context is Context ctx) || ctx.removed)
            {
                return;
            }
            ctx.removed = true;
            first?.RemoveContext(ctx);
            ctx.OnRemove();
        }

        public virtual IContext Start()
        {
            if (started)
            {
                return this;
            }
            started = true;
            instantiateCoreComponents();
            mapBindings();
            postBindings();
            if (autoLaunch)
            {
                Launch();
            }
            return this;
        }

        public virtual void Launch()
        {
        }

        protected virtual void addCoreComponents()
        {
        }

        protected virtual void instantiateCoreComponents()
        {
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void postBindings()
        {
        }

        public virtual IContext AddContext(IContext context)
        {
            if (context is Context ctx && ctx != this && !children.Contains(ctx))
            {
                children.Add(ctx);
            }
            return this;
        }

        // The first context removing itself hands its place (and the cross-context binder) to the
        // oldest context still alive.
        public virtual IContext RemoveContext(IContext context)
        {
            if (context == this && first == this)
            {
                first = null;
                foreach (var child in children)
                {
                    if (child.removed || IsGone(child))
                    {
                        continue;
                    }
                    if (first == null)
                    {
                        first = child;
                    }
                    else
                    {
                        first.children.Add(child);
                    }
                }
                children.Clear();
            }
            else if (context is Context ctx)
            {
                children.Remove(ctx);
            }
            return this;
        }

        public virtual void AddView(object view)
        {
        }

        public virtual void RemoveView(object view)
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class MVCSContext : Context
    {
        private readonly List<IView> viewCache = new List<IView>();
        private bool viewsReady;

        public IInjectionBinder injectionBinder;
        public ICommandBinder commandBinder;
        public IMediationBinder mediationBinder;

        public MVCSContext(MonoBehaviour view, bool autoMapping) : base(view, autoMapping)
        {
        }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            injectionBinder = new CrossContextInjectionBinder { CrossContextBinder = crossContextBinder };
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            // A plain CommandBinder is bound here. StrangeIoC's MVCSContext binds an
            // EventCommandBinder and registers more core components, such as its event dispatcher.
            injectionBinder.Bind<ICommandBinder>().To<CommandBinder>().ToSingleton();
            injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
        }

        protected override void instantiateCoreComponents()
        {
            base.instantiateCoreComponents();
            commandBinder = injectionBinder.GetInstance<ICommandBinder>();
            mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
        }

        protected override void postBindings()
        {
            base.postBindings();
            viewsReady = true;
            var cached = viewCache.ToArray();
            viewCache.Clear();
            foreach (var view in cached)
            {
                if (view is Object unityObject && unityObject == null)
                {
                    continue;
                }
                mediationBinder.Mediate(view);
            }
        }

        public override void AddView(object view)
        {
            if (!(view is IView v))
            {
                return;
            }
            if (!viewsReady)
            {
                if (CacheIndex(v) < 0)
                {
                    viewCache.Add(v);
                }
                return;
            }
            mediationBinder.Mediate(v);
        }

        public override void RemoveView(object view)
        {
            if (!(view is IView v))
            {
                return;
            }
            var index = CacheIndex(v);
            if (index >= 0)
            {
                viewCache.RemoveAt(index);
                return;
            }
            mediationBinder?.Unmediate(v);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            (commandBinder as CommandBinder)?.Detach();
        }

        private int CacheIndex(IView view)
        {
            for (var i = 0; i < viewCache.Count; i++)
            {
                if (ReferenceEquals(viewCache[i], view))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
