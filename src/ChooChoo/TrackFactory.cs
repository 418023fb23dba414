/*
 * Gives every block exactly three track objects, in the order left, center and right. Each lane
 * uses a prefab matching its rail's type, or DefaultPrefab if the lane has no rail or no match.
 * Left and right are offset by DistanceBetweenRails. All pieces go under the block's own parent
 * and never use Spawner's start offset, so they appear in place.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace ChooChoo
{
    public class TrackFactory : MonoBehaviour, IFactory
    {
        public Track DefaultPrefab;
        /// <summary>
        /// Built in Awake, so GetObjects needs Awake to have run.
        /// </summary>
        private List<Position> positionList;
        public List<Track> Prefabs;

        public List<ObjectToSpawn> GetObjects(BlockPreset blockPreset, Transform parent)
        {
            var objectsToSpawn = new List<ObjectToSpawn>();

            foreach (var item in positionList)
            {
                objectsToSpawn.Add(GetObjectForPosition(blockPreset, item, parent));
            }

            return objectsToSpawn;
        }

        private void Awake()
        {
            positionList = new List<Position>
            {
                Position.Left,
                Position.Center,
                Position.Right
            };
        }

        private ObjectToSpawn GetObjectForPosition(BlockPreset blockPreset, Position position, Transform parent)
        {
            // The first rail in that lane wins; with no rail, DefaultPrefab is used.
            var rail = blockPreset.Rails.FirstOrDefault(r => r.Position.Equals(position));
            var prefab = DefaultPrefab.gameObject;
            var isEnemyTrain = false;
            if (rail != null)
            {
                // Several prefabs for one type are picked with equal chance; the integer Range
                // excludes Length.
                var prefabs = Prefabs.Where(p => p.Type.Equals(rail.RailType)).ToArray();
                
                // With zero matches the default prefab stays.
                var track = prefabs.Length == 0 ? null : prefabs.Length == 1 ? prefabs[0] : prefabs[Random.Range(0, prefabs.Length)];
                if (track != null)
                {
                    prefab = track.gameObject;
                }

                if (rail.RailType == Rail.Type.EnemyTrain)
                {
                    isEnemyTrain = true;
                    
                }
            }

            // The center lane stays at x = 0: with a distance of 3, the lanes sit at -3, 0 and 3.
            var offset = new Vector3();
            if (position.Equals(Position.Left))
            {
                offset.x = -Settings.Instance.DistanceBetweenRails;
            }
            else if (position.Equals(Position.Right))
            {
                offset.x = Settings.Instance.DistanceBetweenRails;
            }

            // BlockOcclusion true puts the piece under the block's parent in Spawner.
            return new ObjectToSpawn(prefab, offset, true)
            {
                IgnoreSpawnPositionOffset = true
            };
        }
    }
}
