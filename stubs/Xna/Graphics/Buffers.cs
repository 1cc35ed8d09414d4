// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): the vertex format the editor draws lines with,
// and vertex/index buffers, which are plain objects (models' parts carry them; nothing reaches a GPU).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>A vertex with a position and a colour.</summary>
    [Serializable]
    public struct VertexPositionColor
    {
        public Vector3 Position;
        public Color Color;

        public VertexPositionColor(Vector3 position, Color color)
        {
            Position = position;
            Color = color;
        }
    }

    /// <summary>Vertices on the device; a plain pass-through object here.</summary>
    public class VertexBuffer : IDisposable
    {
        internal VertexBuffer(GraphicsDevice graphicsDevice, int vertexCount)
        {
            GraphicsDevice = graphicsDevice;
            VertexCount = vertexCount;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int VertexCount { get; private set; }

        public void Dispose()
        {
        }
    }

    /// <summary>Indices on the device; a plain pass-through object here.</summary>
    public class IndexBuffer : IDisposable
    {
        internal IndexBuffer(GraphicsDevice graphicsDevice, int indexCount)
        {
            GraphicsDevice = graphicsDevice;
            IndexCount = indexCount;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int IndexCount { get; private set; }

        public void Dispose()
        {
        }
    }
}
