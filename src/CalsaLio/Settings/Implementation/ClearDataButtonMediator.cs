/*
 * Opens the clear-data window on click. It hides the button whenever the clear-data config reports
 * it unavailable, both at registration and on later config changes.
 */
using CalsaLio.ClearData.API;
using CalsaLio.Config;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings.Implementation
{
    public class ClearDataButtonMediator : HButtonMediator<ClearDataButton>
    {
        [Inject] 
        private WindowFactory windowFactory;
        
        [Inject]
        private IConfigService configService;
        
        /// <summary>
        /// Fetched from the config service on every access. When it is null, the subscription and
        /// the availability check are both skipped.
        /// </summary>
        private ClearDataConfig Config => configService.GetConfig<ClearDataConfig>();
        
        public override void OnRegister()
        {
            base.OnRegister();

            if (Config != null)
            {
                Config.OnChanged += OnConfigChanged;
                
                if (!Config.IsAvailable)
                    View.Hide(false);
            }
        }
        
        public override void OnRemove()
        {
            if (Config != null)
                Config.OnChanged -= OnConfigChanged;
        }

        private void OnConfigChanged(AbstractConfig abstractConfig)
        {
            // The cast relies on the handler being registered only on the ClearDataConfig
            // instance, so any other config type would throw here.
            ClearDataConfig config = (ClearDataConfig)abstractConfig;
            // Only the unavailable case is acted on; the config becoming available again does not
            // show the button.
            if (!config.IsAvailable)
            {
                View.Hide(false);
            }
        }
        
        protected override void OnClick()
        {
            windowFactory.CreateWindow<ClearDataWindow>().Show();
        }
    }
}
