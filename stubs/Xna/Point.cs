// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Point.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>A pair of integer coordinates.</summary>
    [Serializable]
    public struct Point : IEquatable<Point>
    {
        public int X;
        public int Y;

        /// <summary>
        /// XNA's Point also has the static Point.Zero, which this stub lacks.
        /// </summary>
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static bool operator ==(Point a, Point b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Point a, Point b) { return !(a == b); }

        public bool Equals(Point other) { return this == other; }
        public override bool Equals(object obj) { return obj is Point && this == (Point)obj; }
        public override int GetHashCode() { return X ^ (Y * 397); }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{X:{0} Y:{1}}}", X, Y);
        }
    }
}
