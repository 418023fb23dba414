using UnityEngine;

namespace CalsaLio.Config
{
    /// <summary>
    /// Store identity of this app, for store links and attribution.
    /// </summary>
    [CreateAssetMenu(fileName = "AppIdentificationConfig", menuName = "CalsaLio/Config/AppIdentificationConfig")]
    public class AppIdentificationConfig : AbstractConfig
    {
        [SerializeField] private string iOSAppId;

        /// <summary>
        /// The App Store id, digits only, e.g. "1234567890".
        /// </summary>
        public string IOSAppId => iOSAppId;
    }
}
