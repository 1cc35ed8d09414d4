using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SceneEngine
{
    /// <summary>
    /// What EngineModelProcessor keeps about a model: its texture paths and its triangles. At run
    /// time it is the loaded Model's Tag.
    /// </summary>
    public class ModelInformation
    {
        /// <summary>Full paths of the textures, as the model's materials name them.</summary>
        public List<string> OriginalTexturePaths { get; set; }

        /// <summary>The same textures relative to the model file, index by index.</summary>
        public List<string> RelativeTexturePaths { get; set; }

        /// <summary>Three vertices per triangle in model space, scaled by the processor's Scale.</summary>
        public List<Vector3> Vertices { get; set; }

        public ModelInformation()
        {
            OriginalTexturePaths = new List<string>();
            RelativeTexturePaths = new List<string>();
            Vertices = new List<Vector3>();
        }

        /// <summary>
        /// A sphere around the vertices (not serialized, so it is computed); an empty sphere when
        /// there are none.
        /// </summary>
        public BoundingSphere BoundingSphere
        {
            get
            {
                if (Vertices == null || Vertices.Count == 0)
                    return new BoundingSphere();
                return BoundingSphere.CreateFromBoundingBox(BoundingBox.CreateFromPoints(Vertices));
            }
        }
    }
}
