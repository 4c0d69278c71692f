/*
 * Converts an RGB colour to HSL by way of HSV: lightness is the mean of the largest and smallest
 * channel, and saturation is their gap over 1 - |2L - 1|, or 0 for a grey; for example (1, 0.5,
 * 0.5) gives v 1 and min 0.5, so L is 0.75 and s is 1.
 */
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
            HSV hsv = HSV.FromColor(color);
            float min = hsv.v * (1 - hsv.s);
            float lightness = (hsv.v + min) / 2;

            return new HSL
            {
                h = hsv.h,
                s = hsv.v == min ? 0 : (hsv.v - min) / (1 - Math.Abs(2 * lightness - 1)),
                l = lightness
            };
        }
    }
}
