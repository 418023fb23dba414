/*
 * Builds the endless track ahead by spawning block objects six units apart along z. Each block
 * gets a BlockWorld linked to the previous block, a rail trigger whose exit both tops up blocks
 * and starts the block's delayed destruction, an occluded-objects holder, and objects for the
 * block's preset from every factory found under this object. When play continues after a game
 * over, tracks are reset on a configured number of blocks, starting from the collision block.
 */
namespace ChooChoo {
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class EnvironmentManager : MonoBehaviour {
        private const float spawnInterval = 6f;

        [Header("Block")]
        public GameObject BlockParent;
        private LevelController levelController;
        private Vector3 nextSpawnPosition;
        private BlockWorld previousBlock;

        [Header("Rails")]
        public GameObject RailTrigger;
        private List<Spawner> Spawners;
        private GameObject occludedObjects;
        public int SpawnedBlocks { get; private set; }

        private void Awake() {
            nextSpawnPosition = new Vector3();
            Spawners = new List<Spawner>();
            // This template is instantiated under each block to serve as that block's occluded
            // parent.
            occludedObjects = new GameObject("OccludedObjects");
        }

        // Use this for initialization
        private void Start() {
            GameController.Instance.OnGameOver += OnGameOver;
            CollectSpawners();
            levelController = gameObject.GetComponent<LevelController>();
            // The spawners and level controller must be set up before this first fill, since each
            // block uses both.
            SpawnBlockSet();
        }

        private void CollectSpawners() {
            IFactory[] factories = gameObject.GetComponentsInChildren<IFactory>();
            foreach (IFactory factory in factories) {
                Spawner spawner = new Spawner(factory);
                Spawners.Add(spawner);
            }
        }

        private void SpawnSingleBlock() {
            // The preset is taken before spawning, and every spawner then builds from it.
            BlockPreset blockPreset = levelController.NextBlockPreset();
            GameObject objToSpawn = SpawnHelper.SpawnObj(BlockParent, transform, nextSpawnPosition);
            BlockInfo blockInfo = objToSpawn.GetComponent<BlockInfo>();
            // LevelPresetName is left unset when the level has no current preset.
            if (levelController.currentLevel.CurrentPreset != null) {
                blockInfo.LevelPresetName = levelController.currentLevel.CurrentPreset.name;
            }

            BlockWorld block = objToSpawn.AddComponent<BlockWorld>();

            if (previousBlock != null) {
                // This chain is what ResetTracks walks from the collision block onward.
                previousBlock.NextBlock = block;
            }

            previousBlock = block;

            GameObject go = SpawnHelper.SpawnObj(RailTrigger, objToSpawn.transform, Vector3.zero);
            // Every block's exit calls SpawnBlockSet, which keeps the world growing as the train
            // moves.
            go.GetComponentInChildren<RailTrigger>().OnExit += SpawnBlockSet;

            DelayedDestroyer destroyer = objToSpawn.GetComponent<DelayedDestroyer>();
            destroyer.SecondsToDestroy = Settings.Instance.DestroyDelay;
            RailTrigger rt = go.GetComponentInChildren<RailTrigger>();
            // The same exit also starts this block's destruction, delayed by the shared
            // DestroyDelay setting.
            rt.OnExit += destroyer.Destroy;
            rt.OccludedParent = Instantiate(occludedObjects, objToSpawn.transform);

            foreach (Spawner spawner in Spawners) {
                spawner.Spawn(objToSpawn.transform, objToSpawn.transform, blockPreset);
            }

            nextSpawnPosition.z += spawnInterval;
            SpawnedBlocks++;
        }

        private void SpawnBlockSet() {
            // Fills blocks up to the cap and then raises the cap by one, so each later call adds
            // one block: with a cap of 10, ten blocks spawn at start, the cap becomes 11, and the
            // next exit adds block 11.
            while (SpawnedBlocks < Settings.Instance.MaxNumberOfBlocks) {
                SpawnSingleBlock();
            }
            Settings.Instance.MaxNumberOfBlocks++;
        }

        private void OnGameOver(bool isGameOver) {
            // A false flag is handled as a continue; the default track prefab comes from the
            // spawner whose factory is a TrackFactory.
            if (!isGameOver) {
                // ResetTracks
                TrackFactory tf = Spawners.FirstOrDefault(s => s.ObjectFactory.GetType() == typeof(TrackFactory)).ObjectFactory as TrackFactory; Track t = tf.DefaultPrefab;
                ResetTracks(GameController.Instance.CollisionBlock, t.gameObject, Settings.Instance.CustomConfig.BlocksToResetAfterContinue);
            }
        }

        private void ResetTracks(BlockWorld block, GameObject defaultTrack, int count) {
            // Resets count blocks along the spawn chain, from the collision block on.
            for (; block != null && count > 0; block = block.NextBlock, count--) {
                block.ResetTracks(defaultTrack);
            }
        }
    }
}
