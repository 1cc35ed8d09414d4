// Stand-in for XNA 4.0's standard processors (Microsoft.Xna.Framework.Content.Pipeline.Processors): the
// model processor and its output (bones, meshes, mesh parts), and the texture processor.
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;

namespace Microsoft.Xna.Framework.Content.Pipeline.Processors
{
    /// <summary>A processed model: one bone per node, one mesh per MeshContent, and a Tag for custom data.</summary>
    public class ModelContent
    {
        public ModelContent()
        {
            Bones = new List<ModelBoneContent>();
            Meshes = new List<ModelMeshContent>();
        }

        public List<ModelBoneContent> Bones { get; private set; }
        public List<ModelMeshContent> Meshes { get; private set; }
        public ModelBoneContent Root { get { return Bones.Count > 0 ? Bones[0] : null; } }
        public object Tag { get; set; }
    }

    public class ModelBoneContent
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public ModelBoneContent Parent { get; set; }
        /// <summary>The transform relative to the parent bone.</summary>
        public Matrix Transform { get; set; }
    }

    public class ModelMeshContent
    {
        public ModelMeshContent()
        {
            MeshParts = new List<ModelMeshPartContent>();
        }

        public string Name { get; set; }
        public ModelBoneContent ParentBone { get; set; }
        public BoundingSphere BoundingSphere { get; set; }
        public List<ModelMeshPartContent> MeshParts { get; private set; }
        public object Tag { get; set; }
    }

    /// <summary>One geometry batch of a mesh: its range in the mesh's vertices and indices, and its material.</summary>
    public class ModelMeshPartContent
    {
        public int VertexOffset { get; set; }
        public int NumVertices { get; set; }
        public int StartIndex { get; set; }
        public int PrimitiveCount { get; set; }
        public MaterialContent Material { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>
    /// Turns an imported node tree into a ModelContent: a bone per node, a mesh per MeshContent and a
    /// part per geometry, calling ProcessVertexChannel for each channel and ConvertMaterial for each
    /// part. The rotation (degrees) and Scale go into the root bone's transform.
    /// </summary>
    [ContentProcessor(DisplayName = "Model - XNA Framework")]
    public class ModelProcessor : ContentProcessor<NodeContent, ModelContent>
    {
        public ModelProcessor()
        {
            Scale = 1f;
        }

        public virtual float RotationX { get; set; }
        public virtual float RotationY { get; set; }
        public virtual float RotationZ { get; set; }
        public virtual float Scale { get; set; }

        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            ModelContent model = new ModelContent();
            AddNode(model, input, null, context);
            model.Root.Transform = model.Root.Transform
                * Matrix.CreateRotationX(MathHelper.ToRadians(RotationX))
                * Matrix.CreateRotationY(MathHelper.ToRadians(RotationY))
                * Matrix.CreateRotationZ(MathHelper.ToRadians(RotationZ))
                * Matrix.CreateScale(Scale);
            return model;
        }

        private void AddNode(ModelContent model, NodeContent node, ModelBoneContent parent, ContentProcessorContext context)
        {
            ModelBoneContent bone = new ModelBoneContent { Name = node.Name, Index = model.Bones.Count, Parent = parent, Transform = node.Transform };
            model.Bones.Add(bone);

            MeshContent mesh = node as MeshContent;
            if (mesh != null)
                model.Meshes.Add(ProcessMesh(mesh, bone, context));

            foreach (NodeContent child in node.Children)
                AddNode(model, child, bone, context);
        }

        private ModelMeshContent ProcessMesh(MeshContent mesh, ModelBoneContent bone, ContentProcessorContext context)
        {
            ModelMeshContent result = new ModelMeshContent { Name = mesh.Name, ParentBone = bone };
            if (mesh.Positions.Count > 0)
                result.BoundingSphere = BoundingSphere.CreateFromBoundingBox(BoundingBox.CreateFromPoints(mesh.Positions));

            // The parts share the mesh's vertex and index buffers, one range after another.
            int vertexOffset = 0, startIndex = 0;
            foreach (GeometryContent geometry in mesh.Geometry)
            {
                VertexChannelCollection channels = geometry.Vertices.Channels;
                for (int i = 0; i < channels.Count; )
                {
                    VertexChannel channel = channels[i];
                    ProcessVertexChannel(geometry, i, context);
                    // An override may remove the channel; then the next one has moved into its place.
                    if (i < channels.Count && channels[i] == channel)
                        i++;
                }

                result.MeshParts.Add(new ModelMeshPartContent
                {
                    VertexOffset = vertexOffset,
                    NumVertices = geometry.Vertices.VertexCount,
                    StartIndex = startIndex,
                    PrimitiveCount = geometry.Indices.Count / 3,
                    Material = ConvertMaterial(geometry.Material ?? new BasicMaterialContent(), context),
                });
                vertexOffset += geometry.Vertices.VertexCount;
                startIndex += geometry.Indices.Count;
            }
            return result;
        }

        /// <summary>Prepares one vertex channel for the vertex buffer; the data is kept as imported.</summary>
        protected virtual void ProcessVertexChannel(GeometryContent geometry, int vertexChannelIndex, ContentProcessorContext context)
        {
        }

        /// <summary>Converts a part's material; the material is kept as imported.</summary>
        protected virtual MaterialContent ConvertMaterial(MaterialContent material, ContentProcessorContext context)
        {
            return material;
        }
    }

    /// <summary>Passes a texture through unchanged.</summary>
    [ContentProcessor(DisplayName = "Texture - XNA Framework")]
    public class TextureProcessor : ContentProcessor<TextureContent, TextureContent>
    {
        public override TextureContent Process(TextureContent input, ContentProcessorContext context)
        {
            return input;
        }
    }
}
