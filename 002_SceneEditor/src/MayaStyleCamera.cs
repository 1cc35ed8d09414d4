/*
 * Orbits a camera around a pivot point: while Left Alt is held, dragging with the left mouse
 * button turns the two angles, the middle button pans the pivot and the right button changes the
 * orbit distance. Each Update reads mouse and keyboard, adjusts angles, zoom and pivot, then
 * derives position, forward and the view matrix from them, so the camera position always follows
 * the pivot. Projection is built in the constructors and rebuilt only by UpdateProjection. Update
 * has to run each frame for View and Forward to hold values.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Input;
using SceneEngine;
using System.Drawing.Design;

namespace SceneEditor
{
    public class MayaStyleCamera : SceneEngine.ICamera
    {
        private Matrix rotation = new Matrix();
        private Vector3 position = new Vector3();
        private Vector3 forward = new Vector3();
        private Vector3 moveVector = new Vector3();
        /// <summary>
        /// The point the camera orbits and looks at; panning, zoom clamping and ChangeDirection
        /// move it, and Update places the camera relative to it.
        /// </summary>
        private Vector3 pivotPosition = new Vector3();
        /// <summary>
        /// Orbit distance between camera and pivot, kept at 10 or more by the Zoom setter.
        /// </summary>
        private float zoom = 30f;
        private float speed = 10f;
        private float horizontalAngle = MathHelper.Pi / 2;
        private float verticalAngle = 1.14f;
        private Matrix view = new Matrix();
        private Matrix projection = new Matrix();
        /// <summary>
        /// Mouse state from the previous Update, so cursor movement becomes a per-call delta; on
        /// the first call it is the default state.
        /// </summary>
        private MouseState prevMouseState;

        private const float verticalAngleMin = 0.01f;
        /// <summary>
        /// Pi minus 0.01 (3.14159265 - 0.01); with the minimum, this keeps the orbit offset off
        /// straight up or down, where it would be parallel to the Vector3.Up given to CreateLookAt.
        /// </summary>
        private const float verticalAngleMax = 3.1315928f;

        public float Zoom
        {
            get { return (zoom); }
            set
            {
                zoom = value;
                // Below the minimum, zoom stops at 10 and the pivot is pushed 10 units along
                // forward, so zooming in further carries the camera forward; e.g. zoom 12 set to 8
                // gives zoom 10 and a pivot 10 units further ahead. Forward is zero until the
                // first Update, so before then the pivot stays put.
                if (zoom < 10f)
                {
                    zoom = 10f;
                    pivotPosition = pivotPosition + forward * zoom;
                }
            }
        }

        public float HorizontalAngle
        {
            get { return (horizontalAngle); }
            set
            {
                // Not clamped, so the angle can grow without limit; the rotation matrices accept
                // any value.
                horizontalAngle = value;
            }
        }

        public float Yaw
        {
            get { return (verticalAngle); }
            // Holds the vertical angle, clamped between the two limits.
            set { verticalAngle = MathHelper.Clamp(value, verticalAngleMin, verticalAngleMax); }
        }

        public Matrix View
        {
            get { return (view); }
        }

        public Matrix Projection
        {
            get { return (projection); }
        }

        public Vector3 Position
        {
            get { return (position); }
            set { position = value; }
        }

        public Vector3 Forward
        {
            get { return (forward); }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public BoundingFrustum Frustum
        {
            // Built anew on every read from the current view and projection.
            get { return new BoundingFrustum(this.View * this.Projection); }
        }

        public float NearPlane
        {
            // Same near and far values that are passed to CreatePerspectiveFieldOfView.
            get { return 1.0f; }
        }

        public float FarPlane
        {
            get { return 10000.0f; }
        }

        public MayaStyleCamera(Vector3 position, float speed)
        {
            this.position = position;
            this.speed = speed;

            // Same angle order as Update (X first, then Y), and the pivot lies opposite Update's
            // orbit offset (the rotated up vector), so the first Update keeps this position.
            rotation = Matrix.CreateRotationX(verticalAngle) * Matrix.CreateRotationY(horizontalAngle);
            Vector3 rotatedVector = Vector3.Transform(Vector3.Down, rotation);
            pivotPosition = position + (rotatedVector * zoom);

            float aspectRatio = SceneEngine.EngineGlobals.GraphicsDevice.Viewport.AspectRatio;
            projection = Matrix.CreatePerspectiveFieldOfView(
                                                                MathHelper.PiOver4,
                                                                aspectRatio,
                                                                1.0f,
                                                                10000.0f);
        }
        public MayaStyleCamera(Vector3 position, Vector3 forward, float speed)
        {
            this.position = position;
            this.speed = speed;

            // The pivot goes zoom units along the given direction; the forward field is only set
            // by Update.
            pivotPosition = position + forward * zoom;
            float aspectRatio = SceneEngine.EngineGlobals.GraphicsDevice.Viewport.AspectRatio;
            projection = Matrix.CreatePerspectiveFieldOfView(
                                                                MathHelper.PiOver4,
                                                                aspectRatio,
                                                                1.0f,
                                                                10000.0f);
        }

        public void Update(float gameTime)
        {
            // Get the current mouse and keyboard state
            KeyboardState keyState = Keyboard.GetState();
            MouseState mouseState = Mouse.GetState();

            // Find how much the mouse has changed since last time
            float deltaX = mouseState.X - prevMouseState.X;
            float deltaY = mouseState.Y - prevMouseState.Y;

            moveVector = Vector3.Zero;


            if ((mouseState.LeftButton == ButtonState.Pressed) && keyState.IsKeyDown(Keys.LeftAlt))
            {
                // Dragging up (negative deltaY) raises Yaw, which its setter clamps.
                Yaw -= deltaY * gameTime;
                HorizontalAngle -= deltaX * gameTime;
            }
            else if ((mouseState.MiddleButton == ButtonState.Pressed) && keyState.IsKeyDown(Keys.LeftAlt))
            {
                // Pan sideways and vertically; the vector is turned by the horizontal angle
                // further down.
                moveVector.X -= deltaX * speed * gameTime;
                moveVector.Y += deltaY * speed * gameTime;
            }
            else if ((mouseState.RightButton == ButtonState.Pressed) && keyState.IsKeyDown(Keys.LeftAlt))
            {
                // Uses whichever axis moved, or their difference when both did; e.g. deltaY 4,
                // deltaX -2, speed 10, gameTime 0.016 adds 6 * 10 * 0.016 = 0.96 to Zoom.
                if (deltaX == 0 && deltaY != 0)
                    Zoom += deltaY * speed * gameTime;
                else if (deltaY == 0 && deltaX != 0)
                    Zoom -= deltaX * speed * gameTime;
                else
                    Zoom += (deltaY - deltaX) * speed * gameTime;
            }

            //Get rotation yaw/pitch value.
            Vector3 orbitOffset = new Vector3(0, zoom, 0);
            // The up vector scaled to zoom is tilted by the vertical angle and then turned by the
            // horizontal one; the translation of this matrix is the offset from pivot to camera,
            // whose length stays zoom.
            rotation = Matrix.CreateTranslation(orbitOffset) * Matrix.CreateRotationX(verticalAngle) * Matrix.CreateRotationY(horizontalAngle);
            orbitOffset = rotation.Translation;

            Matrix rotateY = Matrix.CreateRotationY(horizontalAngle);
            // Only the horizontal turn is applied, so panning follows the camera heading while its
            // vertical part stays along world Y.
            Vector3.Transform(ref this.moveVector, ref rotateY, out this.moveVector);
            pivotPosition += this.moveVector;

            orbitOffset += pivotPosition;
            // The camera sits at pivot plus offset and looks at the pivot.
            position = orbitOffset;
            forward = Vector3.Normalize(pivotPosition - position);

            view = Matrix.CreateLookAt(
                            position,
                            pivotPosition,
                            Vector3.Up);

            prevMouseState = mouseState;
        }

        public void ChangeDirection(Vector3 targetPos)
        {
            // The next Update moves the camera to orbit this target at the current zoom and
            // angles.
            pivotPosition = targetPos;
        }

        public void UpdateProjection()
        {
            // Call after the viewport changes size so the aspect ratio matches it.
            float aspectRatio = SceneEngine.EngineGlobals.GraphicsDevice.Viewport.AspectRatio;
            projection = Matrix.CreatePerspectiveFieldOfView(
                                                                MathHelper.PiOver4,
                                                                aspectRatio,
                                                                1.0f,
                                                                10000.0f);
        }
    }
}
