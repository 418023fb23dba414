using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Finds a descendant by name at any depth, nearest levels first; inactive objects count.
        /// Returns null when no descendant has that name.
        /// </summary>
        public static Transform FindDeepChild(this Transform parent, string childName)
        {
            var queue = new Queue<Transform>();
            queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                for (var i = 0; i < current.childCount; i++)
                {
                    var child = current.GetChild(i);
                    if (child.name == childName)
                    {
                        return child;
                    }

                    queue.Enqueue(child);
                }
            }

            return null;
        }
    }
}
