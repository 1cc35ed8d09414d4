using Microsoft.Xna.Framework;

namespace SceneEditor
{
    /// <summary>
    /// A rectangle centred on Origin in the plane facing Normal. The gizmo keeps one per axis
    /// plane but never draws them.
    /// </summary>
    public class Quad
    {
        public Vector3 Origin;
        public Vector3 Normal;
        public Vector3 Up;
        public Vector3 Left;

        /// <summary>
        /// Upper left, upper right, lower left, lower right.
        /// </summary>
        public Vector3[] Corners;

        public Quad(Vector3 origin, Vector3 normal, Vector3 up, float width, float height)
        {
            Origin = origin;
            Normal = normal;
            Up = up;
            Left = Vector3.Cross(normal, up);

            Vector3 halfUp = up * (height / 2);
            Vector3 halfLeft = Left * (width / 2);
            Corners = new Vector3[] { origin + halfLeft + halfUp, origin - halfLeft + halfUp, origin + halfLeft - halfUp, origin - halfLeft - halfUp };
        }
    }
}
