/*
 * Counts distance as an integer that is raised one step per call and also reported as quest
 * progress. It tracks where the current stage lies in that count. Setting CurrentTunnelStart
 * places the stage after a fixed preset run and raises OnTunnelEntered. At game start, the offsets
 * are instead taken from how many blocks the environment manager has spawned, with no preset gap.
 * CurrentPresetPercentage gives the fraction of the stage covered.
 */
namespace ChooChoo {
    using QuestSystem;
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// DistanceController.cs
    /// This is where the distance measurement system happens
    /// </summary>
    public class DistanceController : MonoBehaviour, IQuestSubject {
        public static DistanceController Instance;
        public int NumberOfBlocksInPreset = 22;
        public int NumberOfBlocksInStage = 110;

        /// <summary>
        /// Starts as an empty lambda so the setter can invoke it without a null check, even during
        /// Init in Awake.
        /// </summary>
        public UnityAction OnTunnelEntered = () => { };

        public int TotalDistance { get; private set; }

        public int CurrentTunnelStart {
            set {
                tunnelStart = value;
                // With the defaults, a tunnel at 0 gives a stage from 22 to 132.
                stageStart = tunnelStart + NumberOfBlocksInPreset;
                stageEnd = stageStart + NumberOfBlocksInStage;
                OnTunnelEntered();
            }
        }

        public int CurrentTunnelEnd { get; set; }
        public float CurrentPresetPercentage {
            get {
                // At distance 77 after a tunnel at 0, this gives (77 - 22) / 110 = 0.5; before
                // stageStart the result is negative.
                return ((float)TotalDistance - stageStart) / NumberOfBlocksInStage;
            }
        }
        private int stageEnd;
        private int stageStart;
        private EnvironmentManager environmentManager;
        private int tunnelStart;

        // Use this for initialization
        private void Awake() {
            if (Instance == null) Instance = this;
            else {
                Destroy(gameObject);
            }
            Init();
        }

        private void Init() {
            CurrentTunnelStart = 0;
        }

        private void Start() {
            GameController.Instance.OnGameStart += SetProgressOffset;
            environmentManager = FindObjectOfType<EnvironmentManager>();
        }

        private void SetProgressOffset() {
            // This overrides Init's values and skips the preset gap, so the stage starts at the
            // current block count.
            tunnelStart = environmentManager.SpawnedBlocks;
            stageStart = tunnelStart;
            stageEnd = stageStart + NumberOfBlocksInStage;
        }

        public void IncrementDistance() {
            TotalDistance++;
        }

        public int GetCurrentProgress() {
            return TotalDistance;
        }
    }
}
