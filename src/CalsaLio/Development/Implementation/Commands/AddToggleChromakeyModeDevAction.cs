/*
 * Registers a developer action that flips chromakey mode. Each press copies the configured color
 * into the shared chromakey model, inverts its enabled flag and passes both values to the API's
 * chromakey switch.
 */
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.Configs;
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddToggleChromakeyModeDevAction : DevActionCommand
    {
        [Inject] protected IConfigService configService;
        [Inject] protected IChromakeyModel chromakeyModel;

        protected override void AddCommand()
        {
            AddCustomAction("Toggle chromakey mode", ToggleChromakeyMode);
        }

        private void ToggleChromakeyMode()
        {
            // The color is read from config on every press, including presses that turn the mode
            // off.
            var config = configService.GetConfig<ChromakeyConfig>();
            chromakeyModel.Color = config.Color;
            chromakeyModel.IsEnabled = !chromakeyModel.IsEnabled;
            
            HApi.Development.SwitchChromakeyState(chromakeyModel.Color, chromakeyModel.IsEnabled);
        }
    }
}
