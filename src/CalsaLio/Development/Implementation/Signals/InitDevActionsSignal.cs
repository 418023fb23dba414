/*
 * Strange signal that carries no data when dispatched.
 */
using JetBrains.Annotations;
using strange.extensions.signal.impl;

namespace CalsaLio.Development.Implementation.Signals
{
    [UsedImplicitly]
    public class InitDevActionsSignal : Signal
    {
    }
}
