// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Plane, the points p with Dot(Normal, p) + D = 0.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>A plane; its front side is where Dot(Normal, p) + D is positive.</summary>
    [Serializable]
    public struct Plane : IEquatable<Plane>
    {
        public Vector3 Normal;
        public float D;

        public Plane(Vector3 normal, float d)
        {
            Normal = normal;
            D = d;
        }

        public Plane(float a, float b, float c, float d)
        {
            Normal = new Vector3(a, b, c);
            D = d;
        }

        public static Plane Normalize(Plane value)
        {
            float inv = 1f / value.Normal.Length();
            return new Plane(value.Normal * inv, value.D * inv);
        }

        /// <summary>Dot(Normal, value) + D: the signed distance when Normal has unit length.</summary>
        public float DotCoordinate(Vector3 value)
        {
            return Vector3.Dot(Normal, value) + D;
        }

        public static bool operator ==(Plane a, Plane b) { return a.Normal == b.Normal && a.D == b.D; }
        public static bool operator !=(Plane a, Plane b) { return !(a == b); }

        public bool Equals(Plane other) { return this == other; }
        public override bool Equals(object obj) { return obj is Plane && this == (Plane)obj; }
        public override int GetHashCode() { return Normal.GetHashCode() ^ D.GetHashCode(); }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{Normal:{0} D:{1}}}", Normal, D);
        }
    }
}
