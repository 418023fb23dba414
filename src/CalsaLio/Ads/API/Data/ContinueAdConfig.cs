/*
 * Inspector-editable asset holding three timing values and an on/off switch for the continue ad,
 * all exposed read-only through properties.
 */
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Ads.API.Data
{
    /// <summary>
    /// CreateAssetMenu lets new instances be made from Unity's Create menu, and the initialisers
    /// below are only the starting values of a new asset.
    /// </summary>
    [CreateAssetMenu(fileName = "ContinueAdConfig", menuName = "CalsaLio/Ads/ContinueAdConfig")]
    public class ContinueAdConfig : AbstractConfig
    {
        /// <summary>
        /// UsedImplicitly tells analyzers that Unity's serializer writes these fields, so they are
        /// not reported as never assigned.
        /// </summary>
        [UsedImplicitly]
        [SerializeField] private float buttonVisibleTime = 5.0f;

        [UsedImplicitly]
        [SerializeField] private float timeBeforeSkipButtonShow = 2.0f;

        [UsedImplicitly]
        [SerializeField] private float buttonMinGameplayTime = 15.0f;

        [UsedImplicitly]
        [SerializeField] private bool isAdEnabled = true;

        [PublicAPI] public float ButtonVisibleTime => buttonVisibleTime;
        [PublicAPI] public float TimeBeforeSkipButtonShow => timeBeforeSkipButtonShow;
        [PublicAPI] public float ButtonMinGameplayTime => buttonMinGameplayTime;
        [PublicAPI] public bool IsAdEnabled => isAdEnabled;
    }
}
