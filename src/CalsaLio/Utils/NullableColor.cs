using System;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// A colour that may be left unset in a config; the engine cannot serialize Color?, so the
    /// has-value flag is stored beside the colour.
    /// </summary>
    [Serializable]
    public struct NullableColor
    {
        [SerializeField] private bool hasValue;
        [SerializeField] private Color color;
    }
}
