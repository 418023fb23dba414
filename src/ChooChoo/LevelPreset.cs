/*
 * Asset listing the block presets of one level section, with a tunnel flag and a rail type
 * override.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    [System.Serializable]
    [CreateAssetMenu(menuName = "Choo Choo/Level Scheme")]
    public class LevelPreset : ScriptableObject
    {
        public List<BlockPreset> BlockPresets;
        public bool IsTunnel;
        public Rail.Type LevelTypeOverride;
    }
}
