/*
 * Exposes one public Material field set in the Inspector; it has no behaviour of its own.
 */
using UnityEngine;

namespace ChooChoo
{
    public class TrackColor : MonoBehaviour
    {
        public Material Material;

    }
}
