// Stand-in for StrangeIoC's signals (strange.extensions.signal.api / impl): typed events with 0..4
// arguments. Listeners are System.Action delegates (a listener is added once); OnceListener runs on
// the next Dispatch only; the command binder hears every dispatch through BaseListener, after the
// typed listeners. Delegates are immutable, so adding or removing listeners during a dispatch is safe.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.api
{
    public interface IBaseSignal
    {
        event Action<IBaseSignal, object[]> BaseListener;
        List<Type> GetTypes();
    }
}

namespace strange.extensions.signal.impl
{
    using strange.extensions.signal.api;

    public class BaseSignal : IBaseSignal
    {
        public event Action<IBaseSignal, object[]> BaseListener;

        public void Dispatch(object[] args)
        {
            BaseListener?.Invoke(this, args);
        }

        public virtual List<Type> GetTypes() => new List<Type>();

        protected static TDelegate AddUnique<TDelegate>(TDelegate current, TDelegate callback) where TDelegate : Delegate
        {
            if (callback == null)
            {
                return current;
            }
            if (current != null && Array.IndexOf(current.GetInvocationList(), callback) >= 0)
            {
                return current;
            }
            return (TDelegate)Delegate.Combine(current, callback);
        }

        protected static TDelegate TakeOnce<TDelegate>(ref TDelegate once) where TDelegate : Delegate
        {
            var taken = once;
            once = null;
            return taken;
        }
    }

    /// <summary>
    /// No signal here offers AddOnce, which StrangeIoC's signals have for a listener that runs on
    /// one dispatch only; in this stub only Signal&lt;T&gt; takes such listeners, through
    /// OnceListener.
    /// </summary>
    public class Signal : BaseSignal
    {
        private Action listener;
        private Action onceListener;

        public void AddListener(Action callback) => listener = AddUnique(listener, callback);

        public void RemoveListener(Action callback) => listener -= callback;

        public void Dispatch()
        {
            listener?.Invoke();
            TakeOnce(ref onceListener)?.Invoke();
            base.Dispatch(Array.Empty<object>());
        }
    }

    public class Signal<T> : BaseSignal
    {
        private Action<T> listener;
        private Action<T> onceListener;

        public event Action<T> OnceListener
        {
            add => onceListener = AddUnique(onceListener, value);
            remove => onceListener -= value;
        }

        public void AddListener(Action<T> callback) => listener = AddUnique(listener, callback);

        public void RemoveListener(Action<T> callback) => listener -= callback;

        public override List<Type> GetTypes() => new List<Type> { typeof(T) };

        public void Dispatch(T a)
        {
            listener?.Invoke(a);
            TakeOnce(ref onceListener)?.Invoke(a);
            base.Dispatch(new object[] { a });
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        private Action<T, U> listener;
        private Action<T, U> onceListener;

        public void AddListener(Action<T, U> callback) => listener = AddUnique(listener, callback);

        public void RemoveListener(Action<T, U> callback) => listener -= callback;

        public override List<Type> GetTypes() => new List<Type> { typeof(T), typeof(U) };

        public void Dispatch(T a, U b)
        {
            listener?.Invoke(a, b);
            TakeOnce(ref onceListener)?.Invoke(a, b);
            base.Dispatch(new object[] { a, b });
        }
    }

    /// <summary>
    /// Signal&lt;T, U, V&gt; and Signal&lt;T, U, V, W&gt; here have no AddListener, RemoveListener
    /// or typed Dispatch, unlike StrangeIoC's, where every arity has them.
    /// </summary>
    public class Signal<T, U, V> : BaseSignal
    {
        public override List<Type> GetTypes() => new List<Type> { typeof(T), typeof(U), typeof(V) };
    }

    public class Signal<T, U, V, W> : BaseSignal
    {
        public override List<Type> GetTypes() => new List<Type> { typeof(T), typeof(U), typeof(V), typeof(W) };
    }
}
