/*
 * Picks decoration prefabs for each block from its environment type and places them on alternating
 * sides of the track. It can also add a building ground, a mirrored copy, and second and third
 * rows further out. State carries across calls: direction alternates sides, pos holds the position
 * being built, and wait skips whole blocks. Tunnel types are centred on the track, parented to the
 * block, and skip the start offset, except TunnelBegin.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ChooChoo
{
    public class SurroundingFactory : MonoBehaviour, IFactory
    {
        public GameObject BuildingGround;
        public float DistanceFromCenter = 9;
        private Vector3 customRotation;

        /// <summary>
        /// 1 places an object on the right, -1 on the left. It flips after each first-row object
        /// and keeps its value between blocks.
        /// </summary>
        private int direction = 1;
        /// <summary>
        /// Only x is ever written, so y and z stay 0 from Awake.
        /// </summary>
        private Vector3 pos;
        public List<Surrounding> Prefabs;

        public float SecondRowOffset;
        /// <summary>
        /// Number of upcoming blocks that get no decorations.
        /// </summary>
        private int wait;

        public List<ObjectToSpawn> GetObjects(BlockPreset blockPreset, Transform parent)
        {
            var objectsToSpawn = new List<ObjectToSpawn>();
            
            // Example: a block with wait 2 spawns, the next two blocks return empty lists, and the
            // third spawns and reads its own wait.
            if (wait > 0)
            {
                wait--;
                return objectsToSpawn;
            }
            wait = blockPreset.EnvironmentBlock.wait;
            
            
            // Empty still sets wait above, so it can start a skip.
            if (blockPreset.EnvironmentBlock.SurroundingType.Equals(SurroundingType.Empty)) return objectsToSpawn;
        

            var surr = RandomSurroundingOfType(blockPreset.EnvironmentBlock.SurroundingType, blockPreset.Temperature);
            objectsToSpawn.Add(GetObjectToSpawn(blockPreset, surr));

            
            if (surr.Type.Equals(SurroundingType.Building))
            {
                // objectsToSpawn[0] is the building, so the ground gets twice its rotation and is
                // placed at (0, 0, 5).
                objectsToSpawn.Add(
                    new ObjectToSpawn(BuildingGround, new Vector3(0, 0, 5), objectsToSpawn[0].CustomRotation * 2)
                );
            }

            
            
            
            // Places the same prefab again. Since direction flipped, it lands on the opposite
            // side.
            if (surr.DoubleSided)
            {
                objectsToSpawn.Add(GetObjectToSpawn(blockPreset, surr));
            }

            // Rows beyond the first don't flip direction. Starting at 1 without DoubleSided, the
            // first object goes right, flips to -1, and the second row goes left.
            if (blockPreset.SecondSpawnRow)
            {
                objectsToSpawn.Add(GetObjectToSpawn(blockPreset,
                    RandomSurroundingOfType(blockPreset.SecondRowObjects, blockPreset.Temperature), true,
                    SecondRowOffset));
            }

            // Also drawn from SecondRowObjects, with the offset doubled: a SecondRowOffset of 4
            // adds 8.
            if (blockPreset.ThirdSpawnRow)
            {
                objectsToSpawn.Add(GetObjectToSpawn(blockPreset,
                    RandomSurroundingOfType(blockPreset.SecondRowObjects, blockPreset.Temperature), true,
                    SecondRowOffset + SecondRowOffset));
            }

            return objectsToSpawn;
        }

        private void Awake()
        {
            // Starting side is right, at x = DistanceFromCenter (9 by default).
            pos = new Vector3(DistanceFromCenter * direction, 0, 0);
        }

        private Surrounding RandomSurroundingOfType(List<SurroundingType> surroundingTypes,
            GroundTemperature temperature)
        {
            // Uniform pick from a list that must be non-empty; the integer Range excludes Count.
            return RandomSurroundingOfType(surroundingTypes[Random.Range(0, surroundingTypes.Count)], temperature);
        }

        private Surrounding RandomSurroundingOfType(SurroundingType surroundingType, GroundTemperature temperature)
        {
            SurroundingType surr;

            // Trees become cacti on Desert ground.
            if (surroundingType.Equals(SurroundingType.Tree) && temperature.Equals(GroundTemperature.Desert))
                surr = SurroundingType.Cactus;
            else
                surr = surroundingType;

            var matchingPrefabs = Prefabs.Where(p => p.Type.Equals(surr)).ToList();
            // Prefabs must contain at least one prefab of the resolved type.
            return matchingPrefabs[Random.Range(0, matchingPrefabs.Count())];
        }

        private ObjectToSpawn GetObjectToSpawn(BlockPreset blockPreset, Surrounding surr, bool isSecondRow = false,
            float superOffset = 0)
        {
            var blockOcclusion = false;
            var ignoreSpawnOffset = false;

            // Tunnel pieces start at x = 0 and go under the block's own parent.
            if (blockPreset.EnvironmentBlock.SurroundingType.Equals(SurroundingType.Tunnel) ||
                blockPreset.EnvironmentBlock.SurroundingType.Equals(SurroundingType.TunnelBegin) ||
                blockPreset.EnvironmentBlock.SurroundingType.Equals(SurroundingType.TunnelEnd))
            {
                pos.x = 0;
                blockOcclusion = true;
                if (!blockPreset.EnvironmentBlock.SurroundingType.Equals(SurroundingType.TunnelBegin))
                {
                    ignoreSpawnOffset = true;
                }
            }
            else
            {
                pos.x = DistanceFromCenter * direction;
            }

            // Example: distance 9, XOffset 2, no row offset, direction -1 gives x = -11. A tunnel
            // piece with the same values gives -2.
            pos.x += (surr.XOffset + superOffset) * direction;

            // Priority: random yaw first, then LeftRotation on the left side, otherwise none.
            if (surr.RandomizedRotation)
            {
                customRotation = surr.GetRandomizedRotation();
            }
            else if (direction < 0)
            {
                customRotation = surr.LeftRotation;
            }
            else
            {
                customRotation = Vector3.zero;
            }

            if (!isSecondRow)
            {
                direction *= -1;
            }

            // pos is a struct copied into the sum, so the jitter never builds up in the field.
            return new ObjectToSpawn(surr.gameObject, pos + surr.GetRandomizedPosition(), customRotation,
                surr.GetRandomizedScale(), blockOcclusion)
            {
                IgnoreSpawnPositionOffset = ignoreSpawnOffset
            };
        }
    }
}
