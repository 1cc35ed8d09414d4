using System;
using Microsoft.Xna.Framework;

namespace SceneEditor
{
    /// <summary>
    /// Triangle against frustum, for box selection.
    /// </summary>
    public static class CollisionHelper
    {
        /// <summary>
        /// True when the triangle and the frustum share a point: a vertex inside, an edge of the
        /// triangle through the frustum, or an edge of the frustum through the triangle. False at
        /// once when all three vertices lie outside one face.
        /// </summary>
        public static bool Intersects(BoundingFrustum frustum, ref Vector3 v1, ref Vector3 v2, ref Vector3 v3)
        {
            // Frustum planes have outward normals: DotCoordinate > 0 means outside.
            Plane[] planes = { frustum.Near, frustum.Far, frustum.Left, frustum.Right, frustum.Top, frustum.Bottom };
            Vector3[] triangle = { v1, v2, v3 };

            foreach (Plane plane in planes)
            {
                if (plane.DotCoordinate(v1) > 0 && plane.DotCoordinate(v2) > 0 && plane.DotCoordinate(v3) > 0)
                    return false;
            }

            // A vertex inside keeps a part of its edges after clipping.
            for (int i = 0; i < 3; i++)
            {
                if (ClipSegment(planes, triangle[i], triangle[(i + 1) % 3]))
                    return true;
            }

            Vector3[] corners = frustum.GetCorners();
            for (int i = 0; i < 4; i++)
            {
                int j = (i + 1) % 4;
                if (SegmentHitsTriangle(corners[i], corners[j], triangle) || SegmentHitsTriangle(corners[i + 4], corners[j + 4], triangle)
                    || SegmentHitsTriangle(corners[i], corners[i + 4], triangle))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Whether some part of the segment lies inside every plane.
        /// </summary>
        private static bool ClipSegment(Plane[] planes, Vector3 start, Vector3 end)
        {
            float enter = 0;
            float leave = 1;
            foreach (Plane plane in planes)
            {
                float ds = plane.DotCoordinate(start);
                float de = plane.DotCoordinate(end);
                if (ds > 0 && de > 0)
                    return false;
                if (ds > 0)
                    enter = Math.Max(enter, ds / (ds - de));
                else if (de > 0)
                    leave = Math.Min(leave, ds / (ds - de));
            }
            return enter <= leave;
        }

        /// <summary>
        /// Whether the segment crosses the triangle (Möller-Trumbore).
        /// </summary>
        private static bool SegmentHitsTriangle(Vector3 start, Vector3 end, Vector3[] triangle)
        {
            Vector3 edge1 = triangle[1] - triangle[0];
            Vector3 edge2 = triangle[2] - triangle[0];
            Vector3 direction = end - start;
            Vector3 p = Vector3.Cross(direction, edge2);
            float determinant = Vector3.Dot(edge1, p);
            if (determinant == 0)
                return false;

            Vector3 s = start - triangle[0];
            float u = Vector3.Dot(s, p) / determinant;
            Vector3 q = Vector3.Cross(s, edge1);
            float v = Vector3.Dot(direction, q) / determinant;
            float t = Vector3.Dot(edge2, q) / determinant;
            return u >= 0 && v >= 0 && u + v <= 1 && t >= 0 && t <= 1;
        }
    }
}
