using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// BravoVio default color presets.
    /// </summary>
    public static class ColorsPresets
    {
        /// <summary>
        /// Dorrania Games Red.
        /// </summary>
        public static Color DorraniaRed => new Color(0.945f, 0.0f, 0.059f);

        /// <summary>
        /// Light red color preset.
        /// </summary>
        public static Color LightRed => new Color(0.921f, 0.4f, 0.317f);

        /// <summary>
        /// Light green color preset.
        /// </summary>
        public static Color LightGreen => new Color(0.19f, 0.86f, 0.06f);

        /// <summary>
        /// Dark green color preset.
        /// </summary>
        public static Color DarkGreen => new Color(0.15f, 0.69f, 0.05f);

        /// <summary>
        /// Disabled color preset.
        /// </summary>
        public static Color Disabled => new Color(0.69f, 0.69f, 0.69f);
    }
}
