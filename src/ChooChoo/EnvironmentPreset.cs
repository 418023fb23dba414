/*
 * Asset holding an ordered list of environment blocks, plus the spawn-row flags and second-row
 * objects copied onto block presets while it is current.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    [CreateAssetMenu(menuName = "Choo Choo/Environment Preset")]
    public class EnvironmentPreset : ScriptableObject
    {
        public List<EnvironmentBlock> EnvironmentBlocks;
        public List<SurroundingType> SecondRowObjects;
        public bool SecondSpawnRow;
        public bool ThirdSpawnRow;
    }
}
