/*
 * Adds a developer action that shows every loaded config in the configs window and logs each one
 * as JSON.
 */
using System.Linq;
using UnityEngine;
using CalsaLio.Config;
using CalsaLio.Development.Implementation.ConfigTabs;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddLogConfigsDevAction : DevActionCommand
    {
        #region Fields

        [Inject] ConfigsWindow configsWindow;
        [Inject] private ILastConfigFetchTime lastConfigFetchTime;

        #endregion

        #region Methods

        protected override void AddCommand()
        {
            AddCustomAction("Log configs", LogConfigs);
        }

        private void LogConfigs()
        {
            // FindObjectsOfTypeAll also returns configs loaded as assets, not only scene objects,
            // and sorting by ConfigID keeps the window and log order stable.
            var configs = Resources.FindObjectsOfTypeAll<AbstractConfig>()
                .OrderBy(x => x.ConfigID)
                .ToArray();
            configsWindow.Show();
            configsWindow.PopulateConfigs(configs);
            configsWindow.SetLastFetch(lastConfigFetchTime.Value);
            
            foreach (var config in configs)
            {
                // ToJson with true pretty-prints, so each config is logged as indented JSON.
                string msg = $"{config.name}: {JsonUtility.ToJson(config, true)}\n\n";
                Debug.Log(msg);
            }
        }

        #endregion
    }
}
