/*
 * Asset holding launch settings; its one field decides whether startup opens the GDPR scene or
 * goes straight to the core scene.
 */
using UnityEngine;
using CalsaLio.Config;
using CalsaLio.Utils.Attributes;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Loader
{
    [CreateAssetMenu(fileName = "LaunchDataConfig.asset", menuName = "CalsaLio/AppSetup/LaunchDataConfig")]
    public class LaunchDataConfig : AbstractConfig
    {
        public bool enabledGDPR = false;
    }
}
