/*
 * Clears the debug console: it removes all registered options, then unregisters the SRDebugger
 * options service from SRServiceManager.
 */
using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using SRF.Service;
using SRDebugger.Services;

namespace CalsaLio.Settings.ClearData
{
    public class ClearDevConsoleCommand : HCommand
    {
        [Inject] private IHOptionsService optionsService;

        public override void Execute()
        {
            optionsService.RemoveAllOptions();
            SRServiceManager.UnRegisterService<IOptionsService>();
        }
    }
}
