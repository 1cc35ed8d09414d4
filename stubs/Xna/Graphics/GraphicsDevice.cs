// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): the graphics device. It draws nothing: clear,
// draw and present calls do nothing, states are only stored. Its Viewport equals the back buffer after
// construction and after Reset, as the camera, the gizmo and picking read it.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>A plain device holding its presentation parameters, viewport and render states.</summary>
    public class GraphicsDevice : IDisposable
    {
        private PresentationParameters parameters;

        internal GraphicsDevice(PresentationParameters presentationParameters)
        {
            Reset(presentationParameters);
            RasterizerState = RasterizerState.CullCounterClockwise;
            DepthStencilState = DepthStencilState.Default;
            BlendState = BlendState.Opaque;
            SamplerStates = new SamplerState[16];
            for (int i = 0; i < SamplerStates.Length; i++)
                SamplerStates[i] = SamplerState.LinearWrap;
        }

        public PresentationParameters PresentationParameters
        {
            get { return parameters; }
        }

        public Viewport Viewport { get; set; }
        public RasterizerState RasterizerState { get; set; }
        public DepthStencilState DepthStencilState { get; set; }
        public BlendState BlendState { get; set; }
        public SamplerState[] SamplerStates { get; private set; }
        public IndexBuffer Indices { get; set; }

        /// <summary>Takes the new back buffer size; the viewport becomes the whole back buffer.</summary>
        public void Reset(PresentationParameters presentationParameters)
        {
            parameters = presentationParameters.Clone();
            Viewport = new Viewport(0, 0, parameters.BackBufferWidth, parameters.BackBufferHeight);
        }

        public void Clear(Color color)
        {
        }

        public void Present(Rectangle? sourceRectangle, Rectangle? destinationRectangle, IntPtr overrideWindowHandle)
        {
        }

        public void SetVertexBuffer(VertexBuffer vertexBuffer, int vertexOffset)
        {
        }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) where T : struct
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The back buffer size the device presents with.</summary>
    public class PresentationParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }

        public PresentationParameters Clone()
        {
            return (PresentationParameters)MemberwiseClone();
        }
    }

    /// <summary>The screen rectangle and depth range that projection maps to.</summary>
    public struct Viewport
    {
        public Viewport(int x, int y, int width, int height)
            : this()
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            MinDepth = 0f;
            MaxDepth = 1f;
        }

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public float MinDepth { get; set; }
        public float MaxDepth { get; set; }

        public float AspectRatio
        {
            get { return Height == 0 ? 0f : Width / (float)Height; }
        }

        /// <summary>
        /// Maps a point from object space to the screen: world*view*projection, divide by w, flip Y,
        /// then scale into X, Y, Width, Height and MinDepth..MaxDepth.
        /// </summary>
        public Vector3 Project(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Matrix m = world * view * projection;
            Vector3 v = Vector3.Transform(source, m);
            float w = source.X * m.M14 + source.Y * m.M24 + source.Z * m.M34 + m.M44;
            v /= w;
            return new Vector3((v.X + 1f) * 0.5f * Width + X,
                               (1f - v.Y) * 0.5f * Height + Y,
                               v.Z * (MaxDepth - MinDepth) + MinDepth);
        }

        /// <summary>The inverse of <see cref="Project"/>: a screen point and depth back to object space.</summary>
        public Vector3 Unproject(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Matrix m = Matrix.Invert(world * view * projection);
            var v = new Vector3((source.X - X) / Width * 2f - 1f,
                                1f - (source.Y - Y) / Height * 2f,
                                (source.Z - MinDepth) / (MaxDepth - MinDepth));
            float w = v.X * m.M14 + v.Y * m.M24 + v.Z * m.M34 + m.M44;
            return Vector3.Transform(v, m) / w;
        }
    }

    /// <summary>Rasterizer state; stored only.</summary>
    public class RasterizerState
    {
        public static readonly RasterizerState CullNone = new RasterizerState { CullMode = CullMode.None };
        public static readonly RasterizerState CullCounterClockwise = new RasterizerState();

        public RasterizerState()
        {
            CullMode = CullMode.CullCounterClockwiseFace;
        }

        public CullMode CullMode { get; set; }
        public FillMode FillMode { get; set; }
    }

    /// <summary>Depth and stencil state; stored only.</summary>
    public class DepthStencilState
    {
        public static readonly DepthStencilState Default = new DepthStencilState();
        public static readonly DepthStencilState None = new DepthStencilState { DepthBufferEnable = false };

        public DepthStencilState()
        {
            DepthBufferEnable = true;
            DepthBufferFunction = CompareFunction.LessEqual;
        }

        public bool DepthBufferEnable { get; set; }
        public CompareFunction DepthBufferFunction { get; set; }
    }

    /// <summary>Blend state; only the named presets exist.</summary>
    public class BlendState
    {
        public static readonly BlendState Opaque = new BlendState();
        public static readonly BlendState NonPremultiplied = new BlendState();
    }

    /// <summary>Sampler state; only the named presets exist.</summary>
    public class SamplerState
    {
        public static readonly SamplerState LinearWrap = new SamplerState();
    }

    public enum CompareFunction
    {
        Always, Never, Less, LessEqual, Equal, GreaterEqual, Greater, NotEqual
    }

    public enum CullMode
    {
        None, CullClockwiseFace, CullCounterClockwiseFace
    }

    public enum FillMode
    {
        Solid, WireFrame
    }

    public enum PrimitiveType
    {
        TriangleList, TriangleStrip, LineList, LineStrip
    }
}
