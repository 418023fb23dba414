/*
 * Two static helpers that place an object under a parent at a local position: SpawnObj
 * instantiates a new copy, and GetObjectFromPool takes one from Pool.
 */
using UnityEngine;

namespace ChooChoo
{
    public class SpawnHelper : MonoBehaviour
    {
        public static GameObject SpawnObj(GameObject obj, Transform parent, Vector3 position)
        {
            var go = Instantiate(obj);
            // Keeping world position while reparenting is overridden right away by the explicit
            // local position.
            go.transform.SetParent(parent, true);
            go.transform.localPosition = position;
            return go;
        }

        public static GameObject GetObjectFromPool(GameObject obj, Transform parent, Vector3 position)
        {
            var go = Pool.GetInstance(obj);
            go.transform.SetParent(parent, true);
            go.transform.localPosition = position;
            return go;
        }
    }
}
