using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    /// <summary>
    /// Copies of a vector with some components replaced; a component left null keeps its value.
    /// </summary>
    public static class VectorExtensions
    {
        public static Vector2 Modify(this Vector2 vector, float? x = null, float? y = null) =>
            new Vector2(x ?? vector.x, y ?? vector.y);

        public static Vector3 Modify(this Vector3 vector, float? x = null, float? y = null, float? z = null) =>
            new Vector3(x ?? vector.x, y ?? vector.y, z ?? vector.z);
    }
}
