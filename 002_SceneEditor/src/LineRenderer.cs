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
        }

        public void Submit(Vector3 start, Vector3 end, Color color)
        {
            vertices.Add(new VertexPositionColor(start, color));
            vertices.Add(new VertexPositionColor(end, color));
        }

        public void Render(Matrix view, Matrix projection)
        {
            if (vertices.Count == 0)
                return;

            Effect.View = view;
            Effect.Projection = projection;
            Effect.CurrentTechnique.Passes[0].Apply();
            EngineGlobals.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, vertices.ToArray(), 0, vertices.Count / 2);
        }
    }
}
