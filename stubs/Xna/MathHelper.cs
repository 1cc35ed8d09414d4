// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): MathHelper, the float constants and helpers.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>Common float constants and helpers.</summary>
    public static class MathHelper
    {
        public const float E = (float)Math.E;
        public const float Pi = (float)Math.PI;
        public const float TwoPi = (float)(Math.PI * 2.0);
        public const float PiOver2 = (float)(Math.PI / 2.0);
        public const float PiOver4 = (float)(Math.PI / 4.0);

        public static float ToRadians(float degrees)
        {
            return (float)(degrees * (Math.PI / 180.0));
        }

        public static float ToDegrees(float radians)
        {
            return (float)(radians * (180.0 / Math.PI));
        }

        public static float Clamp(float value, float min, float max)
        {
            return value > max ? max : (value < min ? min : value);
        }

        public static float Lerp(float value1, float value2, float amount)
        {
            return value1 + (value2 - value1) * amount;
        }

        public static float Min(float value1, float value2)
        {
            return Math.Min(value1, value2);
        }

        public static float Max(float value1, float value2)
        {
            return Math.Max(value1, value2);
        }

        public static float Distance(float value1, float value2)
        {
            return Math.Abs(value1 - value2);
        }

        /// <summary>Reduces an angle to the range -Pi..Pi.</summary>
        public static float WrapAngle(float angle)
        {
            double a = Math.IEEERemainder(angle, Math.PI * 2.0);
            if (a <= -Math.PI)
                a += Math.PI * 2.0;
            else if (a > Math.PI)
                a -= Math.PI * 2.0;
            return (float)a;
        }
    }
}
