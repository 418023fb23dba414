/*
 * Command that builds the static HApi facades from this command's injection binder.
 */
using strange.extensions.command.api;

namespace CalsaLio.API.Commands
{
    public class InitHApiCommand : Strange.HCommand
    {
        public override void Execute()
        {
            HApi.Init(injectionBinder);
        }
    }
}
