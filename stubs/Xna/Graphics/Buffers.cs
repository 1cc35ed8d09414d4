// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): vertex formats and vertex/index buffers. The
// buffers keep the data set on them (GetData returns it) but nothing is sent to a GPU.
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

    /// <summary>A vertex with a position and a texture coordinate.</summary>
    [Serializable]
    public struct VertexPositionTexture
    {
        public Vector3 Position;
        public Vector2 TextureCoordinate;

        public VertexPositionTexture(Vector3 position, Vector2 textureCoordinate)
        {
            Position = position;
            TextureCoordinate = textureCoordinate;
        }
    }

    /// <summary>A vertex with a position, a normal and a texture coordinate.</summary>
    [Serializable]
    public struct VertexPositionNormalTexture
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Vector2 TextureCoordinate;

        public VertexPositionNormalTexture(Vector3 position, Vector3 normal, Vector2 textureCoordinate)
        {
            Position = position;
            Normal = normal;
            TextureCoordinate = textureCoordinate;
        }
    }

    public enum BufferUsage
    {
        None, WriteOnly
    }

    public enum IndexElementSize
    {
        SixteenBits, ThirtyTwoBits
    }

    /// <summary>Vertices for drawing; keeps the data set on it.</summary>
    public class VertexBuffer : IDisposable
    {
        private readonly BufferData data;

        public VertexBuffer(GraphicsDevice graphicsDevice, Type vertexType, int vertexCount, BufferUsage usage)
        {
            GraphicsDevice = graphicsDevice;
            VertexCount = vertexCount;
            data = new BufferData(vertexCount);
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int VertexCount { get; private set; }
        public bool IsDisposed { get; private set; }

        public void SetData<T>(T[] data) where T : struct { this.data.Set(data, 0, data.Length); }
        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct { this.data.Set(data, startIndex, elementCount); }
        public void GetData<T>(T[] data) where T : struct { this.data.Get(data); }
        public void Dispose() { IsDisposed = true; }
    }

    /// <summary>Indices for drawing; keeps the data set on it.</summary>
    public class IndexBuffer : IDisposable
    {
        private readonly BufferData data;

        public IndexBuffer(GraphicsDevice graphicsDevice, IndexElementSize indexElementSize, int indexCount, BufferUsage usage)
        {
            GraphicsDevice = graphicsDevice;
            IndexElementSize = indexElementSize;
            IndexCount = indexCount;
            data = new BufferData(indexCount);
        }

        public IndexBuffer(GraphicsDevice graphicsDevice, Type indexType, int indexCount, BufferUsage usage)
            : this(graphicsDevice, indexType == typeof(int) ? IndexElementSize.ThirtyTwoBits : IndexElementSize.SixteenBits, indexCount, usage)
        {
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public IndexElementSize IndexElementSize { get; private set; }
        public int IndexCount { get; private set; }
        public bool IsDisposed { get; private set; }

        public void SetData<T>(T[] data) where T : struct { this.data.Set(data, 0, data.Length); }
        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct { this.data.Set(data, startIndex, elementCount); }
        public void GetData<T>(T[] data) where T : struct { this.data.Get(data); }
        public void Dispose() { IsDisposed = true; }
    }

    /// <summary>The elements a buffer holds.</summary>
    internal sealed class BufferData
    {
        private readonly int count;
        private Array elements;

        internal BufferData(int count)
        {
            this.count = count;
        }

        internal void Set<T>(T[] data, int startIndex, int elementCount)
        {
            if (!(elements is T[]))
                elements = new T[count];
            Array.Copy(data, startIndex, elements, 0, elementCount);
        }

        internal void Get<T>(T[] data)
        {
            if (elements != null)
                Array.Copy(elements, data, Math.Min(data.Length, elements.Length));
        }
    }
}
