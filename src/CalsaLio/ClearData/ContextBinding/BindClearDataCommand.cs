using CalsaLio.ClearData.API;
using CalsaLio.ClearData.Implementation;
using CalsaLio.Settings.ClearData;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.ClearData.ContextBinding
{
    /// <summary>
    /// Binds the clear data signal for every context to the wipe and, in debug builds, to the dev
    /// console clear.
    /// </summary>
    public class BindClearDataCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<ClearDataSignal>().ToSingleton().CrossContext();
            var binding = commandBinder.Bind<ClearDataSignal>().To<ClearDataCommand>();
            // Only debug builds have the development context and its options service.
            if (Debug.isDebugBuild)
            {
                binding.To<ClearDevConsoleCommand>();
            }
            binding.InSequence();
        }
    }
}
