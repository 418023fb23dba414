/*
 * Turns a factory's ObjectToSpawn list into scene objects for one block. For each object it picks
 * the parent, applies position, rotation and scale, and may animate it into place. After
 * OnGameStart fires, objects without IgnoreSpawnPositionOffset appear displaced by (0, -10, 15)
 * and tween back to their SpawnPosition over 3 seconds. Before that, everything appears in place.
 * GameController.Instance must exist when a Spawner is built, since the constructor subscribes to
 * it.
 */
using DG.Tweening;
using UnityEngine;

namespace ChooChoo
{
    public class Spawner
    {
        private Vector3 initialPositionOffset = Vector3.zero;
        private bool useOffset = false;

        public Spawner(IFactory objectFactory)
        {
            GameController.Instance.OnGameStart += UseInitialPositionOffset;
            ObjectFactory = objectFactory;

            useOffset = false;
        }

        public IFactory ObjectFactory { get; private set; }

        public void Spawn(Transform parent, Transform occludedParent, BlockPreset blockPreset)
        {
            var objectsToSpawn = ObjectFactory.GetObjects(blockPreset, parent);
            foreach (var objToSpawn in objectsToSpawn)
            {
                // BlockOcclusion true uses the block's parent; false uses the occluded one.
                var parentToUse = objToSpawn.BlockOcclusion
                    ? parent
                    : occludedParent;

                // Example: after the game starts, SpawnPosition (9, 0, 0) spawns at (9, -10, 15).
                Vector3 position = objToSpawn.IgnoreSpawnPositionOffset
                    ? objToSpawn.SpawnPosition
                    : objToSpawn.SpawnPosition + initialPositionOffset;

                var spawnedObject = SpawnHelper.SpawnObj(objToSpawn.Obj, parentToUse, position);

                // Zero means no rotation; otherwise the Euler angles are added on top of the
                // prefab's rotation.
                if (objToSpawn.CustomRotation != Vector3.zero)
                {
                    spawnedObject.transform.Rotate(objToSpawn.CustomRotation);
                }

                // Zero means the prefab's scale is kept; otherwise it is combined with CustomScale
                // by VectorHelper.Multiply.
                if (objToSpawn.CustomScale != Vector3.zero)
                {
                    spawnedObject.transform.localScale =
                        VectorHelper.Multiply(spawnedObject.transform.localScale, objToSpawn.CustomScale);
                }

                if (useOffset && !objToSpawn.IgnoreSpawnPositionOffset)
                {
                    // DOTween moves the local position back to SpawnPosition over 3 seconds,
                    // slowing sharply near the end.
                    spawnedObject.transform.DOLocalMove(objToSpawn.SpawnPosition, 3).SetEase(Ease.OutQuart);
                }
            }
        }

        void UseInitialPositionOffset()
        {
            useOffset = true;
            // Once set, the offset stays on for every later spawn.
            initialPositionOffset = new Vector3(0, -10, 15);
        }

        /// <summary>
        /// Finalizers run at a time the garbage collector chooses; any error while unsubscribing,
        /// such as a missing controller, is swallowed.
        /// </summary>
        ~Spawner()
        {
            try
            {
                GameController.Instance.OnGameStart -= UseInitialPositionOffset;
            }
            catch
            {
            }
        }
    }
}
