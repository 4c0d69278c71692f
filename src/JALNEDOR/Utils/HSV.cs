/*
 * Converts an RGB colour to HSV: value is the largest channel, saturation is the gap between the
 * largest and smallest over the largest, 0 for black, and hue comes from which channel is largest,
 * counted in sixths of the circle.
 */
using System;
using UnityEngine;

namespace JALNEDOR.Utils
{
    /// <summary>
    /// Hue, saturation and value, each from 0 to 1
    /// </summary>
    public struct HSV
    {
        public float h;
        public float s;
        public float v;

        public static HSV FromColor(Color color)
        {
            float max = Math.Max(color.r, Math.Max(color.g, color.b));
            float delta = max - Math.Min(color.r, Math.Min(color.g, color.b));

            float hue = 0f;
            if (delta > 0)
            {
                if (max == color.r) { hue = (color.g - color.b) / delta; }
                else if (max == color.g) { hue = 2 + (color.b - color.r) / delta; }
                else { hue = 4 + (color.r - color.g) / delta; }
                // Brings the hue into 0 to 1, wrapping negatives: magenta (1, 0, 1) gives -1
                // above, and (-1/6 + 1) % 1 is about 0.833.
                hue = (hue / 6 + 1) % 1;
            }

            return new HSV { h = hue, s = max > 0 ? delta / max : 0, v = max };
        }
    }
}
