using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The same colour with another alpha.
        /// </summary>
        public static Color FromAlpha(this Color color, float alpha) => new Color(color.r, color.g, color.b, alpha);

        /// <summary>
        /// Lightens towards white for a positive factor and darkens towards black for a negative
        /// one; -1 gives black, 1 gives white, 0 keeps the colour. Alpha is kept.
        /// </summary>
        public static Color ChangeColorBrightness(this Color color, float correctionFactor)
        {
            correctionFactor = Mathf.Clamp(correctionFactor, -1f, 1f);
            float r = color.r;
            float g = color.g;
            float b = color.b;

            if (correctionFactor < 0)
            {
                var factor = 1f + correctionFactor;
                r *= factor;
                g *= factor;
                b *= factor;
            }
            else
            {
                r += (1f - r) * correctionFactor;
                g += (1f - g) * correctionFactor;
                b += (1f - b) * correctionFactor;
            }

            return new Color(Mathf.Clamp01(r), Mathf.Clamp01(g), Mathf.Clamp01(b), color.a);
        }
    }
}
