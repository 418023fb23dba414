/*
 * Carries one block's rails, plus the environment block, spawn-row flags, second-row objects and
 * temperature that LevelController.NextBlockPreset fills in before returning it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    [System.Serializable]
    public class BlockPreset
    {
        [SerializeField] public List<Rail> Rails;
        public EnvironmentBlock EnvironmentBlock { get; set; }
        public bool SecondSpawnRow { get; set; }
        public bool ThirdSpawnRow { get; set; }
        public List<SurroundingType> SecondRowObjects { get; set; }
        public GroundTemperature Temperature { get; set; }
        
    }
}
