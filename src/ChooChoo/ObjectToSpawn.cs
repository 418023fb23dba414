/*
 * Describes one object a factory wants placed: a prefab, its position, an optional rotation and
 * scale, which parent to use, and whether to skip the start-of-game offset. Spawner reads it to
 * create the object. A zero rotation or scale vector means the prefab's own value is kept.
 * BlockOcclusion true sends the object under the block's parent; false sends it under the occluded
 * parent.
 */
using UnityEngine;

namespace ChooChoo
{
    public class ObjectToSpawn
    {
        public ObjectToSpawn(GameObject obj, Vector3 spawnPosition, bool blockOcclusion = false)
        {
            Obj = obj;
            SpawnPosition = spawnPosition;
            BlockOcclusion = blockOcclusion;
        }

        /// <summary>
        /// The chained constructor gets only obj and position, so BlockOcclusion is set again here.
        /// </summary>
        public ObjectToSpawn(GameObject obj, Vector3 spawnPosition, Vector3 customRotation, bool blockOcclusion = false) : this(
            obj, spawnPosition)
        {
            CustomRotation = customRotation;
            BlockOcclusion = blockOcclusion;
        }

        /// <summary>
        /// Chains through the rotation constructor, then sets scale and BlockOcclusion itself.
        /// </summary>
        public ObjectToSpawn(GameObject obj, Vector3 spawnPosition, Vector3 customRotation, Vector3 customScale, bool blockOcclusion = false) : this(
            obj, spawnPosition, customRotation)
        {
            CustomScale = customScale;
            BlockOcclusion = blockOcclusion;
        }

        public GameObject Obj { get; private set; }
        public Vector3 SpawnPosition { get; private set; }
        public Vector3 CustomRotation { get; private set; }
        public Vector3 CustomScale { get; private set; }
        public bool BlockOcclusion { get; private set; }

        /// <summary>
        /// The only public setter; factories set it in object initializers so Spawner places the
        /// object straight at SpawnPosition.
        /// </summary>
        public bool IgnoreSpawnPositionOffset { get; set; }
    }
}
