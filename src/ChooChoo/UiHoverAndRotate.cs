using UnityEngine;

namespace ChooChoo
{
	public class UiHoverAndRotate : MonoBehaviour
	{
		public float HoverSpeed = 3f;
		public float RotationSpeed = 3f;

		private Vector3 curPosition;

		//initial height
		private float initialH;

		void Start()
		{
			curPosition = transform.position; //current position
			initialH = curPosition.y; //initial height
		}

		void FixedUpdate()
		{
			//set new height with sin function
			curPosition.y = initialH + Mathf.Sin(Time.timeSinceLevelLoad * HoverSpeed) / 2;

			//assign new position to object
			transform.position = curPosition;

			//rotate object y axis
			transform.Rotate(0f, Time.deltaTime * RotationSpeed, 0f);
		}
	}
}
