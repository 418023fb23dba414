/*
 * Supplies ground pieces to the block spawner on alternate requests: odd-numbered calls return one
 * ground, and even-numbered calls return an empty list. Bridge blocks get a random river ground
 * and all other blocks get simple green, chosen among prefabs that match the preset's temperature,
 * or among Summer prefabs when none match.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ChooChoo {
    public class GroundFactory : MonoBehaviour, IFactory {
        private Ground currentGround;
        public List<Ground> Prefabs;
        int grounds = 1;

        private void Awake () {
            currentGround = Prefabs [0];
        }
        public List<ObjectToSpawn> GetObjects (BlockPreset blockPreset, Transform parent) {
            List<ObjectToSpawn> c = new List<ObjectToSpawn>();
            // The post-increment tests the old value: the first call sees 1 and spawns, and the
            // second sees 2 and returns empty.
            if ((grounds++ % 2) == 0) return c;
            var o = blockPreset.EnvironmentBlock.SurroundingType.Equals(SurroundingType.Bridge) ? 
                new ObjectToSpawn (GetRandom(blockPreset, GroundType.River, blockPreset.Temperature).gameObject, Vector3.zero, true) 
                : new ObjectToSpawn (GetRandom(blockPreset, GroundType.SimpleGreen, blockPreset.Temperature).gameObject, Vector3.zero, true);
            o.IgnoreSpawnPositionOffset = true;
            c.Add (o);
            return c;
        }

        Ground GetRandom (BlockPreset blockPreset, GroundType type, GroundTemperature temperature) {
            var gro = Prefabs.Where (p => p.Type.Equals (type) && p.Temperature.Equals (temperature)).ToList ();
            // When no prefab matches the temperature, Summer prefabs of the same type are used
            // instead.
            if (gro.Count == 0) gro = Prefabs.Where (p => p.Type.Equals (type) && p.Temperature.Equals (GroundTemperature.Summer)).ToList ();
            currentGround = gro [Random.Range (0, gro.Count)];
            return currentGround;
        }
    }
}
