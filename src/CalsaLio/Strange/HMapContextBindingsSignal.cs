using JetBrains.Annotations;
using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
    /// <summary>
    /// HContext signal that is being emitted when user must map context bindings
    /// </summary>
    public class HMapContextBindingsSignal : HSignal
    {
    }
}
