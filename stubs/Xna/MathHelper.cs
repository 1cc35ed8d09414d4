// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): MathHelper, the float constants and helpers.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>Common float constants and helpers.</summary>
    public static class MathHelper
    {
        /// <summary>
        /// XNA's MathHelper also has E, ToDegrees, WrapAngle, Min, Max and SmoothStep, which this
        /// stub lacks.
        /// </summary>
        public const float Pi = (float)Math.PI;
        public const float TwoPi = (float)(Math.PI * 2.0);
        public const float PiOver2 = (float)(Math.PI / 2.0);
        public const float PiOver4 = (float)(Math.PI / 4.0);

        public static float ToRadians(float degrees)
        {
            return (float)(degrees * (Math.PI / 180.0));
        }

        public static float Clamp(float value, float min, float max)
        {
            return value > max ? max : (value < min ? min : value);
        }

        public static float Lerp(float value1, float value2, float amount)
        {
            return value1 + (value2 - value1) * amount;
        }
    }
}
