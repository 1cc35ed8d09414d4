using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SceneEngine;

namespace SceneEditor
{
    /// <summary>
    /// Keeps coloured line segments (the editor grid) and draws them as one line list.
    /// </summary>
    public class LineRenderer
    {
        private List<VertexPositionColor> vertices;
        // The vertices as the device takes them, made again only after the lines change.
        private VertexPositionColor[] drawn;

        /// <summary>
        /// The effect the lines are drawn with; its World places them.
        /// </summary>
        public BasicEffect Effect { get; private set; }

        /// <param name="capacity">Vertices to make room for; more may be submitted.</param>
        public LineRenderer(int capacity)
        {
            vertices = new List<VertexPositionColor>(capacity);
            Effect = new BasicEffect(EngineGlobals.GraphicsDevice);
            Effect.VertexColorEnabled = true;
        }

        public void Clear()
        {
            vertices.Clear();
            drawn = null;
        }

        public void Submit(Vector3 start, Vector3 end, Color color)
        {
            vertices.Add(new VertexPositionColor(start, color));
            vertices.Add(new VertexPositionColor(end, color));
            drawn = null;
        }

        public void Render(Matrix view, Matrix projection)
        {
            if (vertices.Count == 0)
                return;

            Effect.View = view;
            Effect.Projection = projection;
            Effect.CurrentTechnique.Passes[0].Apply();
            drawn = drawn ?? vertices.ToArray();
            EngineGlobals.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, drawn, 0, vertices.Count / 2);
        }
    }
}
