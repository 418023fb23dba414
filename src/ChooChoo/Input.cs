/*
 * Two ITurnable mappings over the CustomInput delegates: InputClassic calls each delegate as
 * named, and InputInverted swaps left and right.
 */
using UnityEngine;

namespace ChooChoo
{
    public class InputClassic : ITurnable
    {
        private readonly CustomInput.TurnedLeft turnLeft;
        private readonly CustomInput.TurnedRight turnRight;

        /// <summary>
        /// The delegates are copied as they are at construction. Handlers added to the caller's
        /// variables afterwards are not seen here, even though they are passed by ref.
        /// </summary>
        public InputClassic(ref CustomInput.TurnedLeft turnLeft, ref CustomInput.TurnedRight turnRight)
        {
            this.turnLeft = turnLeft;
            this.turnRight = turnRight;
        }

        public void TurnLeft()
        {
            if (turnLeft != null)
                turnLeft();
        }

        public void TurnRight()
        {
            if (turnRight != null)
                turnRight();
        }
    }

    public class InputInverted : ITurnable
    {
        private readonly CustomInput.TurnedLeft turnLeft;
        private readonly CustomInput.TurnedRight turnRight;

        public InputInverted(ref CustomInput.TurnedLeft turnLeft, ref CustomInput.TurnedRight turnRight)
        {
            this.turnLeft = turnLeft;
            this.turnRight = turnRight;
        }

        /// <summary>
        /// Inverted: a left turn request runs the right delegate.
        /// </summary>
        public void TurnLeft()
        {
            if (turnRight != null)
                turnRight();
        }

        public void TurnRight()
        {
            if (turnLeft != null)
                turnLeft();
        }
    }
}
