/*
 * Keeps this object halfway between the front and back wheels and facing the front ones; Train
 * makes the camera follow it.
 */
using UnityEngine;

namespace ChooChoo
{
    public class TrainCarMiddlePoint : MonoBehaviour
    {
        public Transform backWheels;
        public Transform frontWheels;

        Transform transform;

        void Start()
        {
            transform = gameObject.GetComponent<Transform>();
            
        }

        private void LateUpdate()
        {
            // E.g. front wheels at (0,0,4) and back wheels at (0,0,0) give (0,0,2).
            transform.position = CountMiddlePosition(frontWheels.position, backWheels.position);

            transform.LookAt(frontWheels);
        }

        private Vector3 CountMiddlePosition (Vector3 v1, Vector3 v2)
        {
            return (v1 + v2) / 2;
        }
    }
}
