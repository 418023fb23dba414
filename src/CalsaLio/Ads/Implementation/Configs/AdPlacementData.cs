/*
 * Serializable pairing of an ad placement with separate Android and iOS unit IDs, and the ID for
 * the running platform is chosen at runtime.
 */
using System;
using UnityEngine;
using CalsaLio.Utils.Attributes;
using CalsaLio.Ads.API.Data;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Configs
{
    [Serializable]
    public class AdPlacementData 
    {
        [UsedImplicitly]
        [SerializeField] private AdPlacement placement;

        [UsedImplicitly]
        [SerializeField]
		private string androidID;

        [UsedImplicitly]
        [SerializeField]
		private string iOSID;

        public AdPlacement Placement => placement;

        public string ID
        {
            get
            {
                // Only Android and iPhone players have IDs. On any other platform, including the
                // editor, ID returns an empty string.
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        return androidID;
                    case RuntimePlatform.IPhonePlayer:
                        return iOSID;
                }

                return string.Empty;
            }
        }
    }
}
