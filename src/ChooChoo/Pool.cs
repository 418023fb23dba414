using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// Instances per prefab; an inactive one is reused (and activated) before a new one is made.
    /// </summary>
    public static class Pool
    {
        static readonly Dictionary<GameObject, List<GameObject>> instances = new Dictionary<GameObject, List<GameObject>>();

        public static GameObject GetInstance(GameObject prefab)
        {
            if (!instances.TryGetValue(prefab, out var list))
                instances[prefab] = list = new List<GameObject>();

            list.RemoveAll(i => i == null);
            var go = list.Find(i => !i.activeSelf);
            if (go == null)
                list.Add(go = Object.Instantiate(prefab));

            go.SetActive(true);
            return go;
        }
    }
}
