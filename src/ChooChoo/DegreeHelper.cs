/*
 * Returns an angle in degrees from the arcsine of the y rise over the straight-line distance: 90
 * minus that angle, negated when pos2.x is not left of pos1.x. For example, (0,0,0) to (1,0,0)
 * gives a rise of 0, then 90, then -90.
 */
namespace ChooChoo {
    using UnityEngine;

    public class DegreeHelper {
        // https://answers.unity.com/questions/966112/calculating-the-angle-to-the-direction-between-two.html
        public static float DegreeBetween(Vector3 pos1, Vector3 pos2) {
            var sign = (pos2.x < pos1.x) ? 1 : -1;
            var gk = pos2.y - pos1.y;
            var s = Vector3.Distance(pos1, pos2);
            var intermedieValuePros = gk / s;
            var angle = Mathf.Asin(intermedieValuePros);
            var intermedieValueRad2Deg = Mathf.Rad2Deg * angle;
            var finalAngle = (90 - intermedieValueRad2Deg) * sign;

            return finalAngle;
        }
    }
}
