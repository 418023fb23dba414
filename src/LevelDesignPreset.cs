/*
 * A serializable description of a level design: a rail type override and the list of block
 * presets.
 */
using System.Collections.Generic;
using ChooChoo;

[System.Serializable]
public class LevelDesignPreset
{
    public Rail.Type LevelTypeOverride;
    public List<BlockPreset> BlockPresets;

    public LevelDesignPreset(List<BlockPreset> blockPresets)
    {
        BlockPresets = blockPresets;
    }

}
