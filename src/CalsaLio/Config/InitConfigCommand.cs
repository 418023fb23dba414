using CalsaLio.Strange;

namespace CalsaLio.Config
{
    /// <summary>
    /// Loads the configs and applies the remote values to the remote ones.
    /// </summary>
    public class InitConfigCommand : HCommand
    {
        [Inject] private IConfigService configService;

        public override void Execute()
        {
            configService.Init();
        }
    }
}
