/*
 * Sways an object around its local Y axis without end. Each Rotate call picks a random change of
 * up to maxRotationChange and reverses it if it would leave the ±maxRotation range. It then tweens
 * to the new angle over rotationTime with DOTween and calls itself again when the tween completes.
 */
using UnityEngine;
using DG.Tweening;

namespace ChooChoo
{
    public class MastMovement : MonoBehaviour
    {
        /// <summary>
        /// Movement settings
        /// </summary>
        [SerializeField]
        float maxRotation = 45;

        [SerializeField]
        float maxRotationChange = 10;

        [SerializeField]
        float rotationTime = 1;

        /// <summary>
        /// Caches this object's Transform under a field that hides the inherited transform
        /// property.
        /// </summary>
        private new Transform transform;

        void Awake()
        {
            transform = gameObject.GetComponent<Transform>();
        }

        void Start()
        {
            Rotate();
        }

        /// <summary>
        /// Animation to rotate tree
        /// </summary>
        private void Rotate()
        {
            float rotationChange = Random.Range(-maxRotationChange, maxRotationChange);
            Vector3 currentRotation = transform.localRotation.eulerAngles;
            // Euler angles come back in 0..360, so a swing to -10 reads 350; it is taken as -10.
            if (currentRotation.y > 180) currentRotation.y -= 360;

            // Example: at 40 with a change of +8, 48 passes 45, so the angle goes to 32 instead.
            if (currentRotation.y + rotationChange < maxRotation && currentRotation.y + rotationChange > -maxRotation)
            {
                currentRotation.y += rotationChange;
            } else
            {
                currentRotation.y -= rotationChange;
            }

            transform
                .DOLocalRotate(currentRotation, rotationTime)
                .SetEase(Ease.InOutQuart)
                .OnComplete(() => Rotate());
        }
    }
}
