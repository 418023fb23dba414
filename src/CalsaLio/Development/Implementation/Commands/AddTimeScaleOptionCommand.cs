/*
 * Adds a fresh TimeScaleOptions container to the shared options service as one step of the dev
 * actions sequence.
 */
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.SRDebugger;
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddTimeScaleOptionCommand : HCommand
    {
        [Inject] private IHOptionsService optionsService;

        public override void Execute()
        {
            optionsService.AddContainer(new TimeScaleOptions());
        }
    }
}
