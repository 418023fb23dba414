/*
 * Inspector-configured decoration prefab with optional random scale, position jitter and rotation.
 * Each getter returns Vector3.zero when its option is off. SurroundingFactory adds that zero as no
 * jitter, and Spawner treats zero rotation or scale as no change.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace ChooChoo
{
    public class Surrounding : MonoBehaviour
    {
        [Header("Config")] public bool DoubleSided;
        public Vector3 LeftRotation;
        public Vector3 MaxRandomDistance;
        public float MaxScale;
        public float MinScale;

        [Header("Position")] public bool RandomizedPosition;

        [Header("Rotation")] public bool RandomizedRotation;

        [Header("Scale")] public bool RandomizedScale;

        public SurroundingType Type;
        public float XOffset;

        public Vector3 GetRandomizedScale()
        {
            if (!RandomizedScale) return Vector3.zero;

            // Uniform scale on all axes, with the float range inclusive: Min 0.8 and Max 1.2 give
            // any value from 0.8 to 1.2.
            return Vector3.one * Random.Range(MinScale, MaxScale);
        }

        public Vector3 GetRandomizedPosition()
        {
            if (!RandomizedPosition) return Vector3.zero;

            // Jitter on each axis falls within plus or minus MaxRandomDistance.
            return new Vector3(
                Random.Range(-MaxRandomDistance.x, MaxRandomDistance.x),
                Random.Range(-MaxRandomDistance.y, MaxRandomDistance.y),
                Random.Range(-MaxRandomDistance.z, MaxRandomDistance.z)
            );
        }

        public Vector3 GetRandomizedRotation()
        {
            if (!RandomizedRotation) return Vector3.zero;

            // The integer Range excludes 359, so the yaw is a whole degree from 0 to 358; x and z
            // come from LeftRotation.
            return new Vector3(
                LeftRotation.x,
                Random.Range(0, 359),
                LeftRotation.z
            );
        }
    }
}
