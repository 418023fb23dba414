/*
 * Lane values for a rail: center, right and left.
 */
using UnityEngine;

namespace ChooChoo
{
    public class Rails
    {
        public enum Type
        {
            Center,
            Right,
            Left
        }
    }
}
