/*
 * Scene component for the developer context. It survives only in debug builds and gives
 * DevelopmentContext the inspector-set prefab spawners and the soft currency amount.
 */
using CalsaLio.Strange;
using System;
using UnityEngine;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Development.Implementation.ConfigTabs;
using CalsaLio.Utils;

namespace CalsaLio.Development.Context
{
    public class DevelopmentContextView : HContextView<DevelopmentContext>
    {
        #region Fields

        [SerializeField] private FPSCounterTextSpawner fpsTextSpawner;
        [SerializeField] private ConfigsWindowSpawner configsWindowSpawner;
        /// <summary>
        /// Amount granted per tap of the add-soft-currency action; defaults to 1000 and can be
        /// overridden in the inspector.
        /// </summary>
        [SerializeField] private int softCurrencyValue = 1000;

        #endregion

        #region Properties

        public FPSCounterText FPS => fpsTextSpawner;
        public ConfigsWindow ConfigsWindow => configsWindowSpawner;
        public int SoftCurrencyValue => softCurrencyValue;

        #endregion

        #region Methods

        protected override void Awake()
        {
            // In non-debug builds the GameObject is destroyed and base.Awake is skipped.
            if (!Debug.isDebugBuild)
            {
                Destroy(gameObject);
            }
            else
            {
                base.Awake();
            }
        }

        #endregion

        #region Nested

        /// <summary>
        /// Concrete non-generic subclasses, marked Serializable, so the spawner fields can be
        /// assigned in the inspector.
        /// </summary>
        [Serializable]
        private class FPSCounterTextSpawner : PrefabSpawner<FPSCounterText>
        {
        }

        [Serializable]
        private class ConfigsWindowSpawner : PrefabSpawner<ConfigsWindow>
        {
        }

        #endregion
    }
}
