/*
 * Spins the object about its local forward axis by speed degrees per unscaled second, so it keeps
 * turning while time is paused; with randomize set, Start picks speed between min and max.
 */
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    public class Rotation : MonoBehaviour
    {
        [Header("Randomize speed")] [SerializeField]
        private bool randomize;

        [SerializeField] private float min;
        [SerializeField] private float speed = 400f;
        [SerializeField] private float max = 400f;

        private void Start()
        {
			if (randomize)
                speed = Random.Range(min, max);
        }

        private void Update()
        {
            GetComponent<Transform>().Rotate(Vector3.forward, -Time.unscaledDeltaTime * speed);
        }
    }
}
