/*
 * Starts the development context if one exists; when GetContext returns null the command does
 * nothing.
 */
using CalsaLio.Development.Context;
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.Commands
{
    public class TryStartDevContextCommand : HCommand
    {
        public TryStartDevContextCommand()
        {
        }

        public override void Execute()
        {
            var context = HContext.GetContext<DevelopmentContext>();
            context?.Start();
        }
    }
}
