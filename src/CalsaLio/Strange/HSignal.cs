using JetBrains.Annotations;
using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Base class for creating signals
    /// </summary>
    [UsedImplicitly]
    public class HSignal : Signal
    {
    }

    /// <summary>
    /// Base class for creating signals with one parameter
    /// </summary>
    /// <typeparam name="T">Type of the first parameter</typeparam>
    [UsedImplicitly]
    public class HSignal<T> : Signal<T>
    {
    }

    /// <summary>
    /// Base class for creating signals with two parameter
    /// </summary>
    /// <typeparam name="T">Type of the first parameter</typeparam>
    /// <typeparam name="U">Type of the second parameter</typeparam>
    [UsedImplicitly]
    public class HSignal<T, U> : Signal<T, U>
    {
    }

    /// <summary>
    /// Base class for creating signals with three parameter
    /// </summary>
    /// <typeparam name="T">Type of the first parameter</typeparam>
    /// <typeparam name="U">Type of the second parameter</typeparam>
    /// <typeparam name="V">Type of the third parameter</typeparam>
    [UsedImplicitly]
    public class HSignal<T, U, V> : Signal<T, U, V>
    {
    }

    /// <summary>
    /// Base class for creating signals with four parameter
    /// </summary>
    /// <typeparam name="T">Type of the first parameter</typeparam>
    /// <typeparam name="U">Type of the second parameter</typeparam>
    /// <typeparam name="V">Type of the third parameter</typeparam>
    /// <typeparam name="W">Type of the fourth parameter</typeparam>
    [UsedImplicitly]
    public class HSignal<T, U, V, W> : Signal<T, U, V, W>
    {
    }
}
