/*
 * Follows a target on x and z with fixed offsets while keeping its own starting height.
 */
using UnityEngine;

namespace ChooChoo
{
	public class TwoAxisFollower : MonoBehaviour
	{
		[SerializeField]
		private Transform objectToFollow;

		[SerializeField]
		private float offsetX;

		[SerializeField]
		private float offsetZ;

		private Transform transform;
		private Vector3 currentPosition;

		private void Awake()
		{
			transform = gameObject.GetComponent<Transform>();
			currentPosition = transform.position;
		}

		/// <summary>
		/// Runs in LateUpdate so it follows the target after that frame's movement.
		/// </summary>
		private void LateUpdate()
		{
			// Target x 1 with offsetX 2 puts this object at x 3. The y value stays as read in
			// Awake.
			currentPosition.x = objectToFollow.transform.position.x + offsetX;
			currentPosition.z = objectToFollow.transform.position.z + offsetZ;
			transform.position = currentPosition;
		}
	}	
}
