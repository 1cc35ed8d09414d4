using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SceneEngine
{
    /// <summary>
    /// The engine's shared state: the device, the content it loads from, the active camera and
    /// the scene being edited.
    /// </summary>
    public static class EngineGlobals
    {
        public static GraphicsDevice GraphicsDevice { get; private set; }
        public static SpriteBatch SpriteBatch { get; private set; }
        public static ContentManager Content { get; set; }
        public static ICamera Camera { get; set; }

        /// <summary>The scene made last; every Scene registers itself on construction.</summary>
        public static Scene Scene { get; internal set; }

        public static void Initialize(IServiceProvider services, GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
            SpriteBatch = new SpriteBatch(graphicsDevice);
        }

        /// <summary>
        /// The ray under the mouse (relative to Mouse.WindowHandle), through the viewport and the
        /// current camera, with a normalized direction.
        /// </summary>
        public static Ray GetMouseRay()
        {
            MouseState mouse = Mouse.GetState();
            Viewport viewport = GraphicsDevice.Viewport;
            Vector3 near = viewport.Unproject(new Vector3(mouse.X, mouse.Y, 0f), Camera.Projection, Camera.View, Matrix.Identity);
            Vector3 far = viewport.Unproject(new Vector3(mouse.X, mouse.Y, 1f), Camera.Projection, Camera.View, Matrix.Identity);
            return new Ray(near, Vector3.Normalize(far - near));
        }
    }
}
