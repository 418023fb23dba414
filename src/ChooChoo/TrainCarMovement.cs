/*
 * Moves a car through its Rigidbody. Start pushes it along its forward axis, and ChangeDirection
 * replaces that push. A direction with an x of 0 also snaps the car onto the given x and raises
 * OnDirectionReset.
 */
using UnityEngine;

namespace ChooChoo
{
    public class TrainCarMovement : MonoBehaviour
    {
        public delegate void DirectionReset();

        public DirectionReset OnDirectionReset;

        Rigidbody rigid;
        Transform transform;
        Vector3 currentPosition;
        private void Awake()
        {
            rigid = gameObject.GetComponent<Rigidbody>();
            transform = gameObject.GetComponent<Transform>();
            currentPosition = transform.position;
        }

        private void Start()
        {
            MoveTowards(transform.forward);
        }

        public void ChangeDirection(Vector3 newDirection, float x)
        {
            MoveTowards(newDirection);

            if (newDirection.x.Equals(0))
            {
                FixTheCourse(x);
                if(OnDirectionReset != null)
                {
                    OnDirectionReset();
                }
            }
        }

        private void FixTheCourse(float x)
        {
            currentPosition = transform.position;
            currentPosition.x = x;
            transform.position = currentPosition;
        }

        private void MoveTowards(Vector3 dir)
        {
            // Velocity is cleared first so the new push does not add to the old motion. AddForce
            // defaults to ForceMode.Force, so the resulting speed also depends on the Rigidbody's
            // mass.
            rigid.velocity = Vector3.zero;
            rigid.AddForce(dir * Settings.Instance.TrainSpeed);
        }
    }
}
