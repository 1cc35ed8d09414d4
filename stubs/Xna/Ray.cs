// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Ray.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>A half-line from Position along Direction; hits are given as the distance in Direction units.</summary>
    [Serializable]
    public struct Ray : IEquatable<Ray>
    {
        public Vector3 Position;
        public Vector3 Direction;

        public Ray(Vector3 position, Vector3 direction)
        {
            Position = position;
            Direction = direction;
        }

        /// <summary>The distance to the box, 0 when the ray starts inside it, null on a miss.</summary>
        public float? Intersects(BoundingBox box)
        {
            float near = 0f, far = float.MaxValue;
            if (!Slab(Position.X, Direction.X, box.Min.X, box.Max.X, ref near, ref far)
                || !Slab(Position.Y, Direction.Y, box.Min.Y, box.Max.Y, ref near, ref far)
                || !Slab(Position.Z, Direction.Z, box.Min.Z, box.Max.Z, ref near, ref far))
                return null;
            return near;
        }

        private static bool Slab(float position, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-12f)
                return position >= min && position <= max;
            float t1 = (min - position) / direction, t2 = (max - position) / direction;
            if (t1 > t2)
            {
                float t = t1;
                t1 = t2;
                t2 = t;
            }
            near = Math.Max(near, t1);
            far = Math.Min(far, t2);
            return near <= far;
        }

        /// <summary>The distance to the sphere, 0 when the ray starts inside it, null on a miss.</summary>
        public float? Intersects(BoundingSphere sphere)
        {
            Vector3 offset = sphere.Center - Position;
            float c = offset.LengthSquared() - sphere.Radius * sphere.Radius;
            if (c <= 0f)
                return 0f;
            float a = Direction.LengthSquared(), b = Vector3.Dot(offset, Direction);
            float discriminant = b * b - a * c;
            if (b <= 0f || discriminant < 0f)
                return null;
            return (b - (float)Math.Sqrt(discriminant)) / a;
        }

        /// <summary>
        /// XNA's Ray also intersects planes and bounding frustums, which this stub leaves out; here
        /// only boxes and spheres are handled.
        /// </summary>
        public static bool operator ==(Ray a, Ray b) { return a.Position == b.Position && a.Direction == b.Direction; }
        public static bool operator !=(Ray a, Ray b) { return !(a == b); }

        public bool Equals(Ray other) { return this == other; }
        public override bool Equals(object obj) { return obj is Ray && this == (Ray)obj; }
        public override int GetHashCode() { return Position.GetHashCode() ^ Direction.GetHashCode(); }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{Position:{0} Direction:{1}}}", Position, Direction);
        }
    }
}
