/*
 * Tags a ground prefab with its type and its temperature, which defaults to Summer.
 */
using UnityEngine;

namespace ChooChoo {
    public class Ground : MonoBehaviour {
        public GroundType Type;
        public GroundTemperature Temperature = GroundTemperature.Summer;
    }
}
