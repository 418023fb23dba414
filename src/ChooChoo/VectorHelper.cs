/*
 * Vector helper for per-axis scaling; example: (1,2,3) and (4,5,6) give (4,10,18).
 */
using UnityEngine;

namespace ChooChoo
{
    public static class VectorHelper
    {
        /// <summary>
        /// Component-wise product.
        /// </summary>
        public static Vector3 Multiply(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }
    }
}
