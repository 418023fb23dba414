using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// Scene singleton holding the wagon skins a TrainCar picks from.
    /// </summary>
    public class TrainCarFactory : MonoBehaviour
    {
        public static TrainCarFactory Instance;

        public List<GameObject> Wagons;

        private void Awake()
        {
            Instance = this;
        }

        public GameObject GetRandomWagon()
        {
            return Wagons[Random.Range(0, Wagons.Count)];
        }
    }
}
