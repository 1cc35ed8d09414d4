/*
 * Flies a first-person camera from live keyboard and mouse state. Update turns Yaw and Pitch from
 * right-button drags and moves Position along the resulting Forward. View and Frustum are rebuilt
 * from those on every read, while the projection is cached until UpdateProjection is called.
 * Construction reads EngineGlobals.GraphicsDevice, so the device must be set first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SceneEngine
{
    /// <summary>
    /// First-person camera: W/A/S/D or the arrows move, E/Space and Q/C rise and sink, and
    /// dragging with the right mouse button held looks around.
    /// </summary>
    public class Camera : ICamera
    {
        /// <summary>
        /// Just under pi/2 (about 1.571), so Forward never becomes parallel to Vector3.Up, which
        /// would break CreateLookAt and the Cross in Update.
        /// </summary>
        private const float MaxPitch = 1.5f;
        private const float MouseSensitivity = 0.005f;
        private Matrix projection;
        private MouseState prevMouseState;

        public Camera(Vector3 position, float speed)
        {
            Position = position;
            Speed = speed;
            UpdateProjection();
        }

        /// <summary>Heading around the Y axis in radians; 0 looks along -Z.</summary>
        public float Yaw { get; private set; }

        /// <summary>Angle above the horizon in radians.</summary>
        public float Pitch { get; private set; }

        public Vector3 Position { get; set; }

        /// <summary>Movement in units per second.</summary>
        public float Speed { get; set; }

        public float NearPlane { get { return 1.0f; } }

        public float FarPlane { get { return 10000.0f; } }

        public Vector3 Forward
        {
            // With Yaw and Pitch both 0 this is (0, 0, -1).
            get { return Vector3.Transform(Vector3.Forward, Matrix.CreateFromYawPitchRoll(Yaw, Pitch, 0f)); }
        }

        public Matrix View
        {
            get { return Matrix.CreateLookAt(Position, Position + Forward, Vector3.Up); }
        }

        public Matrix Projection
        {
            get { return projection; }
        }

        public BoundingFrustum Frustum
        {
            get { return new BoundingFrustum(View * Projection); }
        }

        public void Update(float seconds)
        {
            KeyboardState keys = Keyboard.GetState();
            MouseState mouse = Mouse.GetState();

            // Both this state and the previous one must be pressed, so the first frame of a drag
            // does not jump from a stale cursor position; prevMouseState is stored on every call
            // for the same reason.
            if (mouse.RightButton == ButtonState.Pressed && prevMouseState.RightButton == ButtonState.Pressed)
            {
                Yaw -= (mouse.X - prevMouseState.X) * MouseSensitivity;
                Pitch = MathHelper.Clamp(Pitch - (mouse.Y - prevMouseState.Y) * MouseSensitivity, -MaxPitch, MaxPitch);
            }
            prevMouseState = mouse;

            Vector3 forward = Forward;
            Vector3 right = Vector3.Normalize(Vector3.Cross(forward, Vector3.Up));
            Vector3 move = Vector3.Zero;
            if (keys.IsKeyDown(Keys.W) || keys.IsKeyDown(Keys.Up)) move += forward;
            if (keys.IsKeyDown(Keys.S) || keys.IsKeyDown(Keys.Down)) move -= forward;
            if (keys.IsKeyDown(Keys.D) || keys.IsKeyDown(Keys.Right)) move += right;
            if (keys.IsKeyDown(Keys.A) || keys.IsKeyDown(Keys.Left)) move -= right;
            if (keys.IsKeyDown(Keys.E) || keys.IsKeyDown(Keys.Space)) move += Vector3.Up;
            if (keys.IsKeyDown(Keys.Q) || keys.IsKeyDown(Keys.C)) move -= Vector3.Up;
            // Directions are summed, not normalized: at Speed 10 over 0.5 s, W alone moves 5 units
            // and W with D about 7.07.
            Position += move * Speed * seconds;
        }

        /// <summary>
        /// Turns the camera to look along direction (pitch kept just short of straight up or down).
        /// </summary>
        public void ChangeDirection(Vector3 direction)
        {
            float horizontal = (float)System.Math.Sqrt(direction.X * direction.X + direction.Z * direction.Z);
            // Direction (-1, 0, 0) gives atan2(1, 0) = pi/2, which turns -Z onto -X. A zero
            // direction gives Yaw and Pitch 0, and the length of direction does not matter.
            Yaw = (float)System.Math.Atan2(-direction.X, -direction.Z);
            Pitch = MathHelper.Clamp((float)System.Math.Atan2(direction.Y, horizontal), -MaxPitch, MaxPitch);
        }

        public void UpdateProjection()
        {
            // The projection is cached, so call this again after the viewport changes size.
            float aspectRatio = EngineGlobals.GraphicsDevice.Viewport.AspectRatio;
            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspectRatio, NearPlane, FarPlane);
        }
    }
}
