using UnityEngine;

namespace CalsaLio.Utils.Attributes
{
    /// <summary>
    /// This attribute is used to customize bit field drawer.
    /// It can accept custom names to show in inspector instead of just "Everything", "Nothing", etc.
    /// </summary>
    public class EnumFlagsAttribute : PropertyAttribute
    {
    }
}
