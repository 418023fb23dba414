/*
 * On Start, picks a random wagon model from TrainCarFactory and spawns it under MeshParent, raised
 * by OffsetY. MeshParent falls back to this transform when none is set.
 */
using UnityEngine;

namespace ChooChoo
{
    public class TrainCar : MonoBehaviour
    {
        public Transform MeshParent;
        public float OffsetY;

        private void Start()
        {
            if (MeshParent == null)
            {
                MeshParent = transform;
            }

            GameObject skin = TrainCarFactory.Instance.GetRandomWagon();
            SpawnHelper.SpawnObj(skin, MeshParent, new Vector3(0f, OffsetY, 0f));
        }
    }
}
