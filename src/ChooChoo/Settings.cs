/*
 * Singleton of tuning values: camera position, block destroy delay and block count, rail spacing,
 * enemy train timing and train speed, with speed parameters read from ChooChooConfig. Init
 * stretches DestroyDelay eightfold and limits blocks to the intro count. Start may override both
 * for the front camera, and on game start it restores the delay and raises the block limit. Speed
 * grows in SpeedInterval steps whenever score or spawned blocks pass a moving threshold, until
 * TrainTopSpeed is reached. Two HApi dev actions toggle DevMenu flags and save them.
 */
using UnityEngine;

namespace ChooChoo
{
    public class Settings : MonoBehaviour
    {
        public static Settings Instance;

        [Header("Camera")] public CameraPosition CameraPosition;

        [Header("Blocks")] public float DestroyDelay = 2;

        [Header("Rails")] public float DistanceBetweenRails = 5;

        [Header("Enemies")] public float EnemyTrainBaseTravelTime = 16;

        public ChooChooConfig CustomConfig;
        /// <summary>
        /// DestroyDelay as set in the inspector, restored when the game starts.
        /// </summary>
        private float initialDestroyDelay;
        private int initialMaxNumberOfBlocks;
        public int MaxNumberOfBlocks = 10;

        public int NumberOfBlocksOnIntro = 5;

        /// <summary>
        ///     The track/world movement speed
        /// </summary>
        public float TrainSpeed
        {
            get
            {
                // Example: a config speed of 20 with three steps of 1.5 gives 24.5.
                return CustomConfig.TrainSpeed + speedModifier;
            }
        }

        public float EnemyTrainTravelTime
        {
            get
            {
                // Example: a base of 16 with an enemy modifier of 0.06 gives 16.96.
                return EnemyTrainBaseTravelTime * GetOriginalSpeedPercent();
            }
        }

        /// <summary>
        /// Block count that triggers the next speed step; it starts at 0 and grows by
        /// RaiseSpeedEachBlocks after each step.
        /// </summary>
        private int raiseSpeedEachBlocksModifier;
        /// <summary>
        /// Score that triggers the next speed step; seeded in Init and grown by RaiseSpeedEachScore
        /// after each step.
        /// </summary>
        private int raiseSpeedEachScoreModifier;
        private float speedModifier;
        private float enemyTrainSpeedModifier;
        /// <summary>
        /// Reference speed that Init uses to scale the enemy base travel time.
        /// </summary>
        private float originalTrainSpeed = 20;

        #region CustomConfig Values

        private const float maxSpeed = 35f;

        public int RaiseSpeedEachBlocks
        {
            get
            {
                return CustomConfig.RaiseSpeedEachBlocks;
            }
        }

        public int RaiseSpeedEachScore
        {
            get
            {
                return CustomConfig.RaiseSpeedEachPoints;
            }
        }

        public float SpeedInterval
        {
            get
            {
                return CustomConfig.SpeedInterval;
            }
        }

        #endregion CustomConfig Values

        #region DevMenu

        public DevMenu DevMenu { get; set; }

        #endregion DevMenu

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(gameObject);
                // Returning here keeps a duplicate from running Init.
                return;
            }

            Init();
        }

        private void Init()
        {
            // Without a config, the object is disabled and Init stops, but Instance stays set.
            if (CustomConfig == null)
            {
                Debug.Log("No CustomConfig attached to Settings object");
                gameObject.SetActive(false);
                return;
            }

            initialDestroyDelay = DestroyDelay;
            // Example: a delay of 2 becomes 16 during the intro.
            DestroyDelay *= 8;
            initialMaxNumberOfBlocks = MaxNumberOfBlocks;
            MaxNumberOfBlocks = NumberOfBlocksOnIntro;
            SetDebugMenu();
            // DevMenu is loaded from the HApi custom save after the dev actions are registered.
            DevMenu = CalsaLio.API.HApi.Gameplay.GetCustomSave<DevMenu>();
            raiseSpeedEachScoreModifier = RaiseSpeedEachScore;
            // The modifier is still 0 here, so the base becomes base × config speed / 20; 16 with
            // a config speed of 25 becomes 20.
            EnemyTrainBaseTravelTime = EnemyTrainTravelTime * (CustomConfig.TrainSpeed / originalTrainSpeed);
        }

        private void Start()
        {
            CameraController.Instance.SetCameraPositiion(CameraPosition);
            // The front camera sets a delay of 4 and 10 blocks, replacing the intro values set in
            // Init.
            if (CameraPosition.Equals(CameraPosition.Front))
            {
                DestroyDelay = 4;
                MaxNumberOfBlocks = 10;
            }

            GameController.Instance.OnGameStart += () =>
            {
                DestroyDelay = initialDestroyDelay;
                // Example: with initial max 10 and intro 5, the limit rises by 5, from 5 to 10, or
                // from 10 to 15 under the front camera. The delay returns to its inspector value
                // either way.
                MaxNumberOfBlocks += (initialMaxNumberOfBlocks - NumberOfBlocksOnIntro);
            };
        }

        /// <summary>
        /// Get the position vector (x, z) of current level depending on Position enum (Left, Center, Right)
        /// </summary>
        public Vector3 GetPositionVector(Position position)
        {
            // z is always 3; any position other than Left or Right keeps x at 0.
            var vector = new Vector3(0, 0, 3);

            if (position.Equals(Position.Left))
            {
                vector.x = -DistanceBetweenRails;
                return vector;
            }

            if (position.Equals(Position.Right))
            {
                vector.x = DistanceBetweenRails;
                return vector;
            }

            return vector;
        }

        #region Dynamic speed control

        public void RaiseSpeedWithScore(int score)
        {
            if (!GameController.Instance.IsGameStarted)
            {
                return;
            }

            // Example: with RaiseSpeedEachScore 50, steps come at 50, 100, 150 and so on. A score
            // that passes two thresholds in one call still earns only one step.
            if (score < raiseSpeedEachScoreModifier)
            {
                return;
            }

            // The check runs before adding, so the last step can overshoot TrainTopSpeed by up to
            // one SpeedInterval.
            if (TrainSpeed >= CustomConfig.TrainTopSpeed)
            {
                return;
            }

            speedModifier += SpeedInterval;
            raiseSpeedEachScoreModifier += RaiseSpeedEachScore;
            enemyTrainSpeedModifier += 0.03f;
        }

        public void RaiseSpeedIfNeeded(int spawnedBlocks)
        {
            if (!GameController.Instance.IsGameStarted)
            {
                return;
            }

            // Same threshold scheme as the score path, but counted in spawned blocks, and the
            // enemy modifier does not change.
            if (spawnedBlocks < raiseSpeedEachBlocksModifier)
            {
                return;
            }

            if (TrainSpeed >= CustomConfig.TrainTopSpeed)
            {
                return;
            }

            speedModifier += SpeedInterval;
            raiseSpeedEachBlocksModifier += RaiseSpeedEachBlocks;
        }

        #endregion Dynamic speed control

        #region Debug

        private void SetDebugMenu()
        {
            try
            {
                // Actions with these names are removed first, ignoring any failure, then added
                // again.
                CalsaLio.API.HApi.Development.RemoveCustomDevAction("Toggle always play tutorial");
                CalsaLio.API.HApi.Development.RemoveCustomDevAction("Toggle ghost mode (no collisions)");
            }
            catch { }

            CalsaLio.API.HApi.Development.AddCustomDevAction("Toggle always play tutorial", ToggleAlwaysPlayTutorial, "Game");
            CalsaLio.API.HApi.Development.AddCustomDevAction("Toggle ghost mode (no collisions)", ToggleGhostMode, "Game");
        }

        private void ToggleAlwaysPlayTutorial()
        {
            // Each toggle flips the flag and writes the whole DevMenu back to the custom save.
            DevMenu.AlwaysPlayTutorial = !DevMenu.AlwaysPlayTutorial;
            CalsaLio.API.HApi.Gameplay.SetCustomSave<DevMenu>(DevMenu);
        }

        private void ToggleGhostMode()
        {
            DevMenu.GhostMode = !DevMenu.GhostMode;
            CalsaLio.API.HApi.Gameplay.SetCustomSave<DevMenu>(DevMenu);
        }

        private float GetOriginalSpeedPercent()
        {
            return 1 + enemyTrainSpeedModifier;
        }

        #endregion Debug
    }
}
