/*
 * Serializable description of one rail piece: its kind, position, power-up chance and power-up
 * modifier.
 */
using System;
using UnityEngine;

namespace ChooChoo
{
    [Serializable]
    public class Rail
    {
        public enum Type
        {
            None, Random, Wagon, Gap, RailStart, RailEnd, GapSingle,
            TrackSwitchLeft, TrackSwitchRight, EnemyTrain, Animals
        }

        [SerializeField] public Rail.Type RailType;
        [SerializeField] public Position Position;
        /// <summary>
        /// Shown in the inspector as a slider limited to 0..1.
        /// </summary>
        [Range(0, 1)] [SerializeField] public float PowerUpChance;
        public Modificator PowerUpType;
    }
}
