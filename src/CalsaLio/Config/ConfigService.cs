using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Config
{
    /// <summary>
    /// Holds every config asset under Resources/Configs. A change of any config dispatches
    /// OnChanged once per batch of changes.
    /// </summary>
    public class ConfigService : IConfigService
    {
        /// <summary>
        /// Folder under Resources that holds the config assets, subfolders included.
        /// </summary>
        public const string CONFIGS_PATH = "Configs";

        [Inject] public OnConfigChangeSignal OnChanged { get; private set; }

        private readonly List<AbstractConfig> configs = new List<AbstractConfig>();

        /// <summary>
        /// Each config as it was loaded, for ResetConfigs.
        /// </summary>
        private readonly Dictionary<AbstractConfig, string> startingJson = new Dictionary<AbstractConfig, string>();

        private bool isLoaded;
        private bool isInitialized;
        private bool isBatchChanging;
        private bool hasBatchChanges;

        public void Init()
        {
            if (isInitialized)
            {
                return;
            }

            isInitialized = true;
            LoadConfigs();
        }

        /// <summary>
        /// The first config of type T, or null when there is none.
        /// </summary>
        public T GetConfig<T>() where T : AbstractConfig
        {
            LoadConfigs();
            return configs.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The config of type T with that ConfigID, or null when there is none.
        /// </summary>
        public T GetConfig<T>(string configID) where T : AbstractConfig
        {
            LoadConfigs();
            return configs.OfType<T>().FirstOrDefault(config => config.ConfigID == configID);
        }

        /// <summary>
        /// Writes the loaded values back into every config that changed since, which raises that
        /// config's OnChanged; configs still as loaded are left alone.
        /// </summary>
        public void ResetConfigs()
        {
            LoadConfigs();
            RunBatch(() =>
            {
                foreach (var config in configs)
                {
                    var json = startingJson[config];
                    if (JsonUtility.ToJson(config) != json)
                    {
                        config.ApplyJson(json);
                    }
                }
            });
        }

        /// <summary>
        /// Loads the assets once. GetConfig may come before Init (a context started earlier in the
        /// startup sequence), so every access loads them when needed.
        /// </summary>
        private void LoadConfigs()
        {
            if (isLoaded)
            {
                return;
            }

            isLoaded = true;
            foreach (var config in Resources.LoadAll<AbstractConfig>(CONFIGS_PATH))
            {
                configs.Add(config);
                startingJson[config] = JsonUtility.ToJson(config);
                config.OnChanged += OnConfigChanged;
            }

            if (configs.Count == 0)
            {
                Debug.LogWarningFormat("ConfigService: no config assets under Resources/{0}", CONFIGS_PATH);
            }
        }

        /// <summary>
        /// Changes made inside the action dispatch OnChanged once at the end, not once per config.
        /// </summary>
        private void RunBatch(System.Action action)
        {
            isBatchChanging = true;
            hasBatchChanges = false;
            try
            {
                action();
            }
            finally
            {
                isBatchChanging = false;
            }

            if (hasBatchChanges)
            {
                hasBatchChanges = false;
                OnChanged.Dispatch();
            }
        }

        private void OnConfigChanged(AbstractConfig config)
        {
            if (isBatchChanging)
            {
                hasBatchChanges = true;
                return;
            }

            OnChanged.Dispatch();
        }
    }
}
