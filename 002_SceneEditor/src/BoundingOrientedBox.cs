using System;
using Microsoft.Xna.Framework;

namespace SceneEditor
{
    /// <summary>
    /// A box turned by a rotation; the gizmo picks its axis handles with it.
    /// </summary>
    public struct BoundingOrientedBox
    {
        public Vector3 Center;
        public Vector3 HalfExtent;
        public Quaternion Orientation;

        public BoundingOrientedBox(Vector3 center, Vector3 halfExtents, Quaternion orientation)
        {
            Center = center;
            HalfExtent = halfExtents;
            Orientation = orientation;
        }

        /// <summary>
        /// The distance along the ray (in units of its direction) to where it enters the box, 0
        /// when it starts inside, or null when it misses.
        /// </summary>
        public float? Intersects(ref Ray ray)
        {
            // In the box's own frame the test is an axis-aligned slab test.
            Quaternion toBox = Quaternion.Inverse(Orientation);
            Vector3 start = Vector3.Transform(ray.Position - Center, toBox);
            Vector3 direction = Vector3.Transform(ray.Direction, toBox);
            float near = 0;
            float far = float.MaxValue;

            if (Slab(start.X, direction.X, HalfExtent.X, ref near, ref far)
                && Slab(start.Y, direction.Y, HalfExtent.Y, ref near, ref far)
                && Slab(start.Z, direction.Z, HalfExtent.Z, ref near, ref far))
                return near;
            return null;
        }

        private static bool Slab(float start, float direction, float half, ref float near, ref float far)
        {
            if (direction == 0)
                return Math.Abs(start) <= half;

            float t1 = (-half - start) / direction;
            float t2 = (half - start) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
