// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Vector2.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>A two-component float vector.</summary>
    [Serializable]
    public struct Vector2 : IEquatable<Vector2>
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// This stub gives only Zero and equality; XNA's Vector2 also has arithmetic, Length, Dot
        /// and Normalize.
        /// </summary>
        public static Vector2 Zero { get { return new Vector2(); } }

        public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        public bool Equals(Vector2 other) { return this == other; }
        public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{X:{0} Y:{1}}}", X, Y);
        }
    }
}
