using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// On the block prefab: the level preset the block came from, reported on a crash.
    /// </summary>
    public class BlockInfo : MonoBehaviour
    {
        public string LevelPresetName { get; set; }
    }
}
