// Stand-in for StrangeIoC's injector (strange.extensions.injector.api / impl): bindings from one or
// more key types (optionally named) to a new instance per request, a singleton or a value; lookups
// try the local binder, then the cross-context binder shared through Context.firstContext; [Inject]
// fields and properties (any access, inherited too) are filled from them.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.framework.api;

namespace strange.extensions.injector.api
{
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message)
        {
        }
    }

    public interface IInjector
    {
        object Inject(object target);
    }

    public interface IInjectionBinding
    {
        IInjectionBinding Bind<T>();
        IInjectionBinding To<T>();
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToName(object name);
        IInjectionBinding CrossContext();
    }

    public interface IInjectionBinder : IInstanceProvider
    {
        IInjector injector { get; }
        IInjectionBinding Bind<T>();
        IInjectionBinding Bind(Type key);
        void Unbind<T>();
        object GetInstance(Type key, object name);
        IInjectionBinding GetBinding(Type key, object name);
    }
}

namespace strange.extensions.injector.impl
{
    using strange.extensions.injector.api;

    public class InjectionBinding : IInjectionBinding
    {
        private readonly InjectionBinder owner;
        private readonly List<Type> keys = new List<Type>();
        private Type target;
        private bool singleton;
        private bool hasValue;
        private object value;
        private bool valueInjected;
        private bool created;
        private object instance;

        public InjectionBinding(InjectionBinder owner)
        {
            this.owner = owner;
        }

        public object name { get; private set; }
        public bool isCrossContext { get; private set; }

        public IInjectionBinding Bind<T>() => Bind(typeof(T));

        public IInjectionBinding Bind(Type key)
        {
            if (!keys.Contains(key))
            {
                keys.Add(key);
                owner.Register(this, key);
            }
            return this;
        }

        public IInjectionBinding To<T>() => To(typeof(T));

        public IInjectionBinding To(Type target)
        {
            this.target = target;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            hasValue = true;
            this.value = value;
            valueInjected = false;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            this.name = name;
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            if (!isCrossContext)
            {
                isCrossContext = true;
                foreach (var key in keys)
                {
                    owner.RegisterCross(this, key);
                }
            }
            return this;
        }

        // Values are injected once, the first time they are handed out; a singleton is stored before
        // its own injection, so two singletons may inject each other.
        internal object GetValue()
        {
            if (hasValue)
            {
                if (!valueInjected)
                {
                    valueInjected = true;
                    if (value != null && !(value is string) && !value.GetType().IsValueType)
                    {
                        owner.InjectWith(value, null);
                    }
                }
                return value;
            }
            var concrete = target ?? keys[0];
            if (!singleton)
            {
                return owner.InjectWith(owner.Create(concrete), null);
            }
            if (!created)
            {
                created = true;
                instance = owner.Create(concrete);
                owner.InjectWith(instance, null);
            }
            return instance;
        }
    }

    public class InjectionBinder : IInjectionBinder
    {
        private readonly Dictionary<Type, List<InjectionBinding>> bindings = new Dictionary<Type, List<InjectionBinding>>();

        public InjectionBinder()
        {
            injector = new Injector(this);
        }

        public IInjector injector { get; }

        public IInjectionBinding Bind<T>() => Bind(typeof(T));

        public virtual IInjectionBinding Bind(Type key) => new InjectionBinding(this).Bind(key);

        public void Unbind<T>() => Unbind(typeof(T), null);

        public virtual void Unbind(Type key, object name)
        {
            if (bindings.TryGetValue(key, out var list))
            {
                list.RemoveAll(b => Equals(b.name, name));
            }
        }

        public T GetInstance<T>() => (T)GetInstance(typeof(T), null);

        public object GetInstance(Type key, object name)
        {
            var binding = Find(key, name);
            if (binding == null)
            {
                throw new InjectionException("No binding for " + Describe(key, name) + ".");
            }
            return binding.GetValue();
        }

        public IInjectionBinding GetBinding(Type key, object name) => Find(key, name);

        internal virtual void Register(InjectionBinding binding, Type key)
        {
            AddIndex(binding, key);
            if (binding.isCrossContext)
            {
                RegisterCross(binding, key);
            }
        }

        internal virtual void RegisterCross(InjectionBinding binding, Type key)
        {
        }

        // The latest binding for a key and name wins.
        internal void AddIndex(InjectionBinding binding, Type key)
        {
            if (!bindings.TryGetValue(key, out var list))
            {
                bindings[key] = list = new List<InjectionBinding>();
            }
            list.Remove(binding);
            list.Add(binding);
        }

        internal void RemoveIndex(InjectionBinding binding, Type key)
        {
            if (bindings.TryGetValue(key, out var list))
            {
                list.Remove(binding);
            }
        }

        internal InjectionBinding FindLocal(Type key, object name)
        {
            if (bindings.TryGetValue(key, out var list))
            {
                for (var i = list.Count - 1; i >= 0; i--)
                {
                    if (Equals(list[i].name, name))
                    {
                        return list[i];
                    }
                }
            }
            return null;
        }

        internal virtual InjectionBinding Find(Type key, object name) => FindLocal(key, name);

        internal object InjectWith(object target, IDictionary<Type, object> extras)
        {
            return ((Injector)injector).Inject(target, extras);
        }

        // Parameterless constructor if any (of any access), else the shortest one, its parameters
        // resolved by type.
        internal object Create(Type type)
        {
            if (type.IsInterface || type.IsAbstract)
            {
                throw new InjectionException("Cannot create " + type.FullName + ": it is abstract or an interface and its binding has no To<>.");
            }
            ConstructorInfo best = null;
            // A constructor tagged [Construct] gets no preference here. StrangeIoC uses such a
            // constructor before falling back to the one with the fewest parameters.
            foreach (var ctor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (best == null || ctor.GetParameters().Length < best.GetParameters().Length)
                {
                    best = ctor;
                }
            }
            if (best == null)
            {
                return Activator.CreateInstance(type);
            }
            var parameters = best.GetParameters();
            var args = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                args[i] = GetInstance(parameters[i].ParameterType, null);
            }
            try
            {
                return best.Invoke(args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static string Describe(Type key, object name)
        {
            return key.FullName + (name != null ? " named '" + name + "'" : "");
        }
    }

    public class CrossContextInjectionBinder : InjectionBinder
    {
        public InjectionBinder CrossContextBinder { get; set; }

        internal override void RegisterCross(InjectionBinding binding, Type key)
        {
            CrossContextBinder?.AddIndex(binding, key);
        }

        public override void Unbind(Type key, object name)
        {
            var binding = FindLocal(key, name);
            base.Unbind(key, name);
            if (binding != null && binding.isCrossContext)
            {
                CrossContextBinder?.RemoveIndex(binding, key);
            }
        }

        internal override InjectionBinding Find(Type key, object name)
        {
            return FindLocal(key, name) ?? (CrossContextBinder != null && CrossContextBinder != this ? CrossContextBinder.FindLocal(key, name) : null);
        }
    }

    public class Injector : IInjector
    {
        private sealed class Point
        {
            public Type Type;
            public object Name;
            public string Member;
            public Action<object, object> Set;
        }

        private static readonly Dictionary<Type, Point[]> pointsCache = new Dictionary<Type, Point[]>();
        private readonly InjectionBinder binder;

        public Injector(InjectionBinder binder)
        {
            this.binder = binder;
        }

        public object Inject(object target) => Inject(target, null);

        // extras: values given by type for this injection only (a signal's payload for a command, the
        // view for its mediator); they go before the bindings for unnamed points.
        internal object Inject(object target, IDictionary<Type, object> extras)
        {
            if (target == null)
            {
                return null;
            }
            // No [PostConstruct] methods are called after the points are filled here, unlike
            // StrangeIoC's injector.
            foreach (var point in PointsOf(target.GetType()))
            {
                object value;
                if (point.Name != null || extras == null || !extras.TryGetValue(point.Type, out value))
                {
                    var binding = binder.Find(point.Type, point.Name);
                    if (binding == null)
                    {
                        throw new InjectionException("Cannot inject " + target.GetType().FullName + "." + point.Member
                            + ": no binding for " + InjectionBinder.Describe(point.Type, point.Name) + ".");
                    }
                    value = binding.GetValue();
                }
                point.Set(target, value);
            }
            return target;
        }

        private static Point[] PointsOf(Type type)
        {
            lock (pointsCache)
            {
                if (pointsCache.TryGetValue(type, out var cached))
                {
                    return cached;
                }
            }
            // NonPublic members are included here. StrangeIoC's reflector only collects public
            // [Inject] fields and properties.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var points = new List<Point>();
            var seenProperties = new HashSet<string>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(flags))
                {
                    var attribute = field.GetCustomAttribute<InjectAttribute>();
                    if (attribute != null)
                    {
                        var f = field;
                        points.Add(new Point { Type = f.FieldType, Name = attribute.name, Member = f.Name, Set = (o, v) => f.SetValue(o, v) });
                    }
                }
                foreach (var property in t.GetProperties(flags))
                {
                    var attribute = property.GetCustomAttribute<InjectAttribute>();
                    if (attribute == null || !seenProperties.Add(property.Name))
                    {
                        continue;
                    }
                    var setter = property.GetSetMethod(true);
                    var p = property;
                    points.Add(new Point
                    {
                        Type = p.PropertyType,
                        Name = attribute.name,
                        Member = p.Name,
                        Set = (o, v) =>
                        {
                            if (setter == null)
                            {
                                throw new InjectionException("Cannot inject " + o.GetType().FullName + "." + p.Name + ": the property has no setter.");
                            }
                            setter.Invoke(o, new[] { v });
                        }
                    });
                }
            }
            var result = points.ToArray();
            lock (pointsCache)
            {
                pointsCache[type] = result;
            }
            return result;
        }
    }
}
