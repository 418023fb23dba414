/*
 * For each block, rolls every rail's PowerUpChance. On a hit it adds the PowerUp prefab whose
 * Modificator equals the rail's type, at that rail's lane position. The result uses the default
 * ObjectToSpawn settings: BlockOcclusion is false, so Spawner puts it under the occluded parent
 * and applies the start offset.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ChooChoo
{
    public class PowerUpFactory : MonoBehaviour, IFactory
    {
        [SerializeField]
        private int shieldEachBlocks = 75;

        [SerializeField]
        private List<PowerUp> Prefabs;

        private int shieldIterator = 0;

        public List<ObjectToSpawn> GetObjects(BlockPreset blockPreset, Transform parent)
        {
            // Counts calls and wraps to 0 on reaching shieldEachBlocks: with 75 it runs 1 to 74,
            // then 0.
            shieldIterator++;
            if (shieldIterator >= shieldEachBlocks)
            {
                shieldIterator = 0;
            }
            
            var objectsToSpawn = new List<ObjectToSpawn>();
            foreach (var rail in blockPreset.Rails)
            {
                // A zero chance is skipped without a roll. The float Range includes both ends, so
                // a chance of 1 always passes and 0.25 passes when the roll is at most 0.25.
                if (rail.PowerUpChance == 0 || Random.Range(0f, 1f) > rail.PowerUpChance) continue;

                var modificator = rail.PowerUpType.Equals(Modificator.SpeedUp) ? Modificator.SpeedUp : rail.PowerUpType;

                // A rail whose type has no matching prefab spawns nothing.
                var prefab = Prefabs.FirstOrDefault(p => p.Modificator.Equals(modificator));
                if (prefab != null)
                {
                    objectsToSpawn.Add(new ObjectToSpawn(prefab.gameObject, Settings.Instance.GetPositionVector(rail.Position)));
                }
            }

            return objectsToSpawn;
        }
    }
}
