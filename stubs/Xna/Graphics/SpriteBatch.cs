// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): the sprite batch. Begin, Draw and End draw
// nothing.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>Batches 2D sprites; a plain stand-in that draws nothing.</summary>
    public class SpriteBatch : IDisposable
    {
        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        /// <summary>
        /// Nothing is queued or drawn here, unlike XNA, whose End draws the sprites queued since
        /// Begin and whose Draw throws without Begin.
        /// </summary>
        public void Begin(SpriteSortMode sortMode, BlendState blendState)
        {
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color,
                         float rotation, Vector2 origin, SpriteEffects effects, float layerDepth)
        {
        }

        public void End()
        {
        }

        public void Dispose()
        {
        }
    }

    public enum SpriteSortMode
    {
        Deferred, Immediate, Texture, BackToFront, FrontToBack
    }

    [Flags]
    public enum SpriteEffects
    {
        None = 0, FlipHorizontally = 1, FlipVertically = 2
    }
}
