using JetBrains.Annotations;
using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
    /// <summary>
    /// HContext signal that is being emitted after all context bindings done.
    /// It can be useful when you want to dispatch some signal after all context bindings done.
    /// </summary>
    public class HPostContextBindingsSignal : HSignal
    {
    }
}
