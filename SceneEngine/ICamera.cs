using Microsoft.Xna.Framework;

namespace SceneEngine
{
    /// <summary>
    /// What the editor, the gizmo and the engine need from a camera. MayaStyleCamera implements it
    /// implicitly, so it holds only members that class has.
    /// </summary>
    public interface ICamera
    {
        Vector3 Position { get; set; }
        Vector3 Forward { get; }
        Matrix View { get; }
        Matrix Projection { get; }
        BoundingFrustum Frustum { get; }
        float Speed { get; set; }
        /// <summary>The heading for the first-person camera, the polar angle for the Maya camera.</summary>
        float Yaw { get; }
        float NearPlane { get; }
        float FarPlane { get; }

        void Update(float seconds);
        /// <summary>A direction to look along (Camera) or a point to orbit (MayaStyleCamera).</summary>
        void ChangeDirection(Vector3 direction);
        /// <summary>Rebuilds the projection from the viewport's aspect ratio.</summary>
        void UpdateProjection();
    }
}
