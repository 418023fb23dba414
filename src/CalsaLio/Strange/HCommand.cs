/*
 * Empty command base deriving from Strange's Command, adding no behavior.
 */
using JetBrains.Annotations;
using strange.extensions.command.impl;

namespace CalsaLio.Strange
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class HCommand : Command
    {
    }
}
