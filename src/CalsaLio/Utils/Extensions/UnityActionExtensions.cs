using UnityEngine.Events;

namespace CalsaLio.Utils.Extensions
{
    /// <summary>
    /// Null-safe invoke of callbacks that may have no listener.
    /// </summary>
    public static class UnityActionExtensions
    {
        public static void Dispatch(this UnityAction action) => action?.Invoke();

        public static void Dispatch<T>(this UnityAction<T> action, T arg) => action?.Invoke(arg);

        public static void Dispatch<T1, T2>(this UnityAction<T1, T2> action, T1 arg1, T2 arg2) =>
            action?.Invoke(arg1, arg2);
    }
}
