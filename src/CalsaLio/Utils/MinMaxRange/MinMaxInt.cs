using System;
using UnityEngine;

namespace CalsaLio.Utils.MinMaxRange
{
    /// <summary>
    /// Serializable whole-number range; both ends are included.
    /// </summary>
    [Serializable]
    public struct MinMaxInt
    {
        [SerializeField] private int min;
        [SerializeField] private int max;

        public MinMaxInt(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// A new random value from min to max, both included; a reversed range gives min.
        /// </summary>
        public int GetRandomValue() => max <= min ? min : UnityEngine.Random.Range(min, max + 1);
    }
}
