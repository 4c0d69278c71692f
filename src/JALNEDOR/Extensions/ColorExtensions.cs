using UnityEngine;
using JALNEDOR.Utils;

namespace JALNEDOR.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Return a color with specified alpha (a)
        /// </summary>
        /// <returns>A color</returns>
        public static Color SetA(this Color color, float a)
        {
            return new Color(color.r, color.g, color.b, a);
        }

        /// <summary>
        /// Return a struct containing Hue/Saturation/Brightness
        /// </summary>
        public static HSV GetHSV(this Color color)
        {
            return HSV.FromColor(color);
        }

        /// <summary>
        /// Returns a struct containing Hue/Saturation/Luminosity
        /// </summary>
        public static HSL ToHSL(this Color color)
        {
            return HSL.FromColor(color);
        }


        /// <summary>
        /// Make a random color
        /// </summary>
        /// <param name="minClamp">Optional parameter : minimum clamp value</param>
        public static Color MakeRandomColor(this Color color, float minClamp = 0.5f)
        {
            var randomVector = Random.onUnitSphere * 3;
            randomVector.x = Mathf.Clamp(randomVector.x, minClamp, 1f);
            randomVector.y = Mathf.Clamp(randomVector.y, minClamp, 1f);
            randomVector.z = Mathf.Clamp(randomVector.z, minClamp, 1f);

            return new Color(randomVector.x, randomVector.y, randomVector.z, 1f);
        }

        /// <summary>
        /// Alternative for color lerping
        /// </summary>
        public static Color Lerp(Color c1, Color c2, float value)
        {
            // Values outside 0..1 return an end color instead of extrapolating; 0.5 between black
            // and white gives mid grey.
            if (value > 1) { return c2; }
            if (value < 0) { return c1; }

            return new Color(
                c1.r + ( c2.r - c1.r ) * value,
                c1.g + ( c2.g - c1.g ) * value,
                c1.b + ( c2.b - c1.b ) * value,
                c1.a + ( c2.a - c1.a ) * value
            );
        }

    }
}
