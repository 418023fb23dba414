/*
 * Builds and owns the train. Start spawns the engine, tender and cars as children, points the
 * camera at the engine's middle point, adds a TrainConductor and enables TrainDeath. Game over
 * plays the kill sound. Two seconds after the game starts, the last car is destroyed and the same
 * count is passed to the conductor's RemoveLastCars. Docked and CurrentTrack are plain state, and
 * docking changes are logged.
 */
using System.Collections.Generic;

using ChooChoo.QuestSystem;

using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo
{
    public class Train : MonoBehaviour
    {
        public delegate void WhenTrainOnTrack();
        public delegate void WhenTrainOffTrack();

        public WhenTrainOnTrack OnTrainDocked;
        public WhenTrainOffTrack OnTrainUndocked;

        [Header("Prefabs")]
        public GameObject TrainPrefab;
        public GameObject CarPrefab;
        public GameObject TenderPrefab;
        public GameObject TurnLeftObj;
        public GameObject TurnRightObj;

        [Header("Settings")]
        public int NumberOfCars = 3;
        public float DistanceBetweenCars = 3f;
        public Position CurrentTrack { get; set; }
        public bool Docked { get; set; }
        /// <summary>
        /// The engine, first in the list; null before GenerateTrain runs.
        /// </summary>
        public GameObject TrainComponent { get { return trainComponents.Count > 0 ? trainComponents[0] : null; } }

        public static UnityAction OnTunnelEnter = delegate { };
        public static UnityAction OnTunnelExit = delegate { };

        TrainConductor conductor;
        private List<GameObject> trainComponents;

        private void Awake()
        {
            Docked = true;
            CurrentTrack = Position.Center;

            trainComponents = new List<GameObject>();

            OnTrainDocked += DockedNotify;
            OnTrainUndocked += DockedNotify;
        }

        private void Start()
        {
            GenerateTrain();
            
            // Added after GenerateTrain so the cars already exist; TrainDeath is enabled only
            // afterwards so its Start finds this conductor.
            conductor = gameObject.AddComponent<TrainConductor>();
            gameObject.GetComponent<TrainDeath>().enabled = true;

            GameController.Instance.OnGameOver += delegate (bool isGameOver)
            {
                if (isGameOver)
                {
                    ChooChoo.Audio.AudioController.Instance.PlaySound(ChooChoo.Audio.SoundType.Kill);
                }
            };

            GameController.Instance.OnGameStart += delegate ()
            {
                // Invoke looks the method up by name, so this string must match DestroyLastCars
                // exactly.
                Invoke("DestroyLastCars", 2f);
            };
        }

        void GenerateTrain()
        {
            Vector3 pos = new Vector3();
            trainComponents.Add(SpawnHelper.SpawnObj(TrainPrefab, this.transform, pos));
            CameraController.Instance.SetTransformToFollow(trainComponents[0].GetComponentInChildren<TrainCarMiddlePoint>().transform);

            // With the defaults, the engine sits at z 0 and the tender at -4 (one extra unit of
            // gap). The cars follow at -7, -10 and -13, five components in all.
            pos.z -= DistanceBetweenCars + 1;
            trainComponents.Add(SpawnHelper.SpawnObj(TenderPrefab, this.transform, pos));

            for (int i = 0; i < NumberOfCars; i++)
            {
                pos.z -= DistanceBetweenCars;
                trainComponents.Add(SpawnHelper.SpawnObj(CarPrefab, this.transform, pos));
            }

            // Starts at 1 so the engine keeps its normal animator speed; the others get slightly
            // different speeds so they do not animate in unison.
            for (int i = 1; i < trainComponents.Count; i++)
            {
                trainComponents[i].GetComponentInChildren<Animator>().speed = Random.Range(1.1f, 1.2f);
            }
        }

        void DestroyLastCars()
        {
            // With one car, the loop removes only the last list entry, e.g. the third car of five
            // components.
            int carsToDestroy = 1;
            List<GameObject> gameObjectsToDestroy = new List<GameObject>();

            for (int i = 0; i < carsToDestroy; i++)
            {
                gameObjectsToDestroy.Add(trainComponents[trainComponents.Count - 1 - i]);
                trainComponents.RemoveAt(trainComponents.Count - 1 - i);
            }

            foreach (var go in gameObjectsToDestroy)
            {
                Destroy(go);
            }

            conductor.RemoveLastCars(carsToDestroy);
        }

        private void DockedNotify()
        {
            Debug.Log("Docked: " + Docked);
        }

        public void SpawnTurnLeft(Vector3 position)
        {
            Instantiate(TurnLeftObj, position, Quaternion.identity);
        }

        public void SpawnTurnRight(Vector3 position)
        {
            Instantiate(TurnRightObj, position, Quaternion.identity);
        }
    }
}
