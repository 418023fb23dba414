/*
 * Init rebuilds the per-type pool dictionary, then looks up a size entry in CustomPoolSizes for
 * each given surrounding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ChooChoo
{
    public class ItemFactory : MonoBehaviour
    {
        public int DefaultPoolSize = 5;
        public List<PooledItem> CustomPoolSizes;
        private Dictionary<SurroundingType, ListLooper<GameObject>> pool;

        public void Init(List<Surrounding> factoryItems)
        {
            pool = new Dictionary<SurroundingType, ListLooper<GameObject>>();
            foreach (var item in factoryItems)
            {
                // When several entries share a type the first wins; with none, size is null.
                var size = CustomPoolSizes.FirstOrDefault(i => i.Type.Equals(item.Type));
                if (size != null)
                {
                }
            }
        }
    }

    /// <summary>
    /// Inspector pair of a surrounding type and its pool size.
    /// </summary>
    public class PooledItem
    {
        public int PoolSize;
        public SurroundingType Type;
    }
}
