/*
 * Serializable colour set for the remove-ads button, turned into UnityEngine.UI ColorBlocks for
 * its normal and purchased looks.
 */
using System;
using CalsaLio.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Ads.API.Data
{
    [Serializable]
    public class RemoveAdsButtonColors
    {
        [SerializeField]
        private Color enabledStateColor = ColorsPresets.LightRed;

        [SerializeField]
        private Color disabledStateColor = ColorsPresets.Disabled;

        [SerializeField]
        private Color purchasedStateColor = ColorsPresets.DarkGreen;

        /// <summary>
        /// Builds a new ColorBlock on each read. Normal, highlighted and pressed all share the
        /// enabled colour, so the button shows no hover or press tint and only the disabled state
        /// differs.
        /// </summary>
        public ColorBlock NormalStateColors => new ColorBlock()
        {
            colorMultiplier = 1.0f,
            fadeDuration = 0.1f,
            normalColor = enabledStateColor,
            highlightedColor = enabledStateColor,
            pressedColor = enabledStateColor,
            disabledColor = disabledStateColor,
        };

        /// <summary>
        /// Every state, including disabled, uses the purchased colour, so the button looks the same
        /// whether or not it is interactable.
        /// </summary>
        public ColorBlock PurchasedStateColors => new ColorBlock()
        {
            colorMultiplier = 1.0f,
            fadeDuration = 0.1f,
            normalColor = purchasedStateColor,
            highlightedColor = purchasedStateColor,
            pressedColor = purchasedStateColor,
            disabledColor = purchasedStateColor,
        };
    }
}
