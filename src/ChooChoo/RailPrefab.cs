/*
 * Serializable pairing of a rail type with candidate objects; RandomObject returns any one of them
 * with equal chance, or null when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    [System.Serializable]
    public class RailPrefab
    {
        public List<GameObject> RailObjects;

        [SerializeField] public Rail.Type Type;

        public GameObject RandomObject()
        {
            if (RailObjects.Count == 0)
            {
                return null;
            }

            return RailObjects[Random.Range(0, RailObjects.Count)];
        }
    }
}
