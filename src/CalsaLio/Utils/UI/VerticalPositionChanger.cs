/*
 * Moves the object in world space by each amount and sums the moves, so Undo returns it to where
 * it started.
 */
using CalsaLio.Utils.Extensions;

using UnityEngine;

namespace CalsaLio.Utils.UI {
	public class VerticalPositionChanger : VerticalChanger {
		private float movedByValue = 0.0f;

		public override void Change(float yVal) {
			transform.position = transform.position.Modify(y: transform.position.y + yVal);
			movedByValue += yVal;
		}

		public override void Undo() => Change(-movedByValue);
	}
}
