using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Development.Implementation.ConfigTabs
{
    /// <summary>
    /// Instances of one prefab under a parent, handed out in order and all returned at once; returned
    /// instances are deactivated and reused before new ones are made.
    /// </summary>
    public class MonoPool<T> : MonoBehaviour where T : Component
    {
        [SerializeField] private T prefab;
        [SerializeField] private Transform parent;

        private readonly List<T> instances = new List<T>();
        private int usedCount;

        public T GetInstance()
        {
            if (usedCount == instances.Count)
            {
                instances.Add(Instantiate(prefab, parent));
            }
            var instance = instances[usedCount++];
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void ReturnAllInstances()
        {
            foreach (var instance in instances)
            {
                instance.gameObject.SetActive(false);
            }
            usedCount = 0;
        }
    }
}
