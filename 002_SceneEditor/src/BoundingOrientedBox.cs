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
            // In the box's own frame it is an axis-aligned box.
            Quaternion toBox = Quaternion.Inverse(Orientation);
            Vector3 start = Vector3.Transform(ray.Position - Center, toBox);
            Vector3 direction = Vector3.Transform(ray.Direction, toBox);
            return new Ray(start, direction).Intersects(new BoundingBox(-HalfExtent, HalfExtent));
        }
    }
}
