using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    /// <summary>
    /// Base of every config asset: an id, whether remote values may overwrite it, and a change event.
    /// </summary>
    public abstract class AbstractConfig : ScriptableObject
    {
        [SerializeField]
        private string configID;

        [SerializeField]
        private bool isRemote;

        public event UnityAction<AbstractConfig> OnChanged;

        /// <summary>
        /// Falls back to the asset name when no id is set.
        /// </summary>
        public string ConfigID => string.IsNullOrEmpty(configID) ? name : configID;

        public bool IsRemote => isRemote;

        /// <summary>
        /// Overwrites the fields present in the json and tells listeners.
        /// </summary>
        public void ApplyJson(string json)
        {
            JsonUtility.FromJsonOverwrite(json, this);
            ValidateConfig();
            OnChanged.Dispatch(this);
        }

        /// <summary>
        /// Checks the values and logs errors for bad ones.
        /// </summary>
        public virtual void ValidateConfig() { }
    }
}
