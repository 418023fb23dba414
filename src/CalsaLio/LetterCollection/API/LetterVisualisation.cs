/*
 * Serializable colour setting for a collected letter's background, defaulting to the light green
 * preset.
 */
using CalsaLio.Utils;
using System;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    [Serializable]
    public class LetterVisualisation
    {
        [SerializeField]
        private Color collectedBackground = ColorsPresets.LightGreen;

        public Color CollectedBackground => collectedBackground;
    }
}
