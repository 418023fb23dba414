/*
 * Serialized config asset holding an experiment name and a group name, which are combined into one
 * label for analytics.
 */
using CalsaLio.Config;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.Analytics.Configs {
    [CreateAssetMenu(fileName = "ExperimentGroupConfig", menuName = "CalsaLio/Analytics/ExperimentGroupConfig")]
    public class ExperimentGroupConfig : AbstractConfig {
        [SerializeField] private string experimentName;
        [SerializeField] private string groupName;

        /// <summary>
        /// Both parts must be non-empty to give "name.group", so "a" and "b" give "a.b". Otherwise
        /// the empty result makes the factory leave out axgroup.
        /// </summary>
        public string ExperimentGroupName => experimentName.IsNullOrEmpty() || groupName.IsNullOrEmpty()
            ? string.Empty
            : string.Format("{0}.{1}", experimentName, groupName);
    }
}
