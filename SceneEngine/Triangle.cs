using Microsoft.Xna.Framework;

namespace SceneEngine
{
    /// <summary>
    /// A triangle in world space; filled by the terrain's QuadTree with the triangle a ray hits.
    /// </summary>
    public struct Triangle
    {
        public Vector3 V0, V1, V2;
    }
}
