using System;
using UnityEngine;

namespace CalsaLio.Utils.MinMaxRange
{
    /// <summary>
    /// Serializable range of real numbers; both ends are included.
    /// </summary>
    [Serializable]
    public struct MinMaxFloat
    {
        [SerializeField] private float min;
        [SerializeField] private float max;

        public MinMaxFloat(float min, float max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// A new random value from min to max; a reversed range gives min.
        /// </summary>
        public float GetRandomValue() => max <= min ? min : UnityEngine.Random.Range(min, max);
    }
}
