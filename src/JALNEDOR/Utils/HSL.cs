using System;
using UnityEngine;

namespace JALNEDOR.Utils
{
    /// <summary>
    /// Hue, saturation and lightness, each from 0 to 1
    /// </summary>
    public struct HSL
    {
        public float h;
        public float s;
        public float l;

        public static HSL FromColor(Color color)
        {
            float max = Math.Max(color.r, Math.Max(color.g, color.b));
            float min = Math.Min(color.r, Math.Min(color.g, color.b));
            float lightness = (max + min) / 2;

            return new HSL
            {
                h = HSV.FromColor(color).h,
                s = max == min ? 0 : (max - min) / (1 - Math.Abs(2 * lightness - 1)),
                l = lightness
            };
        }
    }
}
