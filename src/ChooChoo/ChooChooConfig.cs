/*
 * Defines a config asset, created from the editor's asset menu, that holds the train game's tuning
 * values; BlocksToResetAfterContinue is read as how many blocks get their tracks reset after a
 * continue.
 */
namespace ChooChoo {
    using CalsaLio.Config;
    using UnityEngine;

    [CreateAssetMenu(fileName = "ChooChooConfig", menuName = "Choo Choo")]
    public class ChooChooConfig : AbstractConfig {

        [SerializeField]
        public int BlocksToResetAfterContinue = 15;

        [SerializeField]
        public int RaiseSpeedEachBlocks = 50;

        [SerializeField]
        public int RaiseSpeedEachPoints = 20;

        [SerializeField]
        public float SpeedInterval = 2.0f;

        [SerializeField]
        public float TrainSpeed = 20f;

        [SerializeField]
        public float TrainTopSpeed = 35f;

        [SerializeField]
        public int TutorialShownUntilHighScore = 15;
    }
}
