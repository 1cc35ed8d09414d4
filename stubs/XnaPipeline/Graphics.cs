// Stand-in for XNA 4.0's content pipeline graphics types (Microsoft.Xna.Framework.Content.Pipeline.Graphics):
// the node tree an importer returns, meshes and their geometry, materials and textures.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Content.Pipeline.Graphics
{
    /// <summary>A node of the imported scene: a frame with its transform relative to its parent.</summary>
    public class NodeContent : ContentItem
    {
        public NodeContent()
        {
            Transform = Matrix.Identity;
            Children = new NodeContentCollection(this);
        }

        public NodeContent Parent { get; internal set; }
        public NodeContentCollection Children { get; private set; }
        public Matrix Transform { get; set; }

        /// <summary>The transform into the root's space: this node's, then each parent's.</summary>
        public Matrix AbsoluteTransform
        {
            get { return Parent == null ? Transform : Transform * Parent.AbsoluteTransform; }
        }
    }

    /// <summary>The children of a node; adding one sets its Parent.</summary>
    public sealed class NodeContentCollection : Collection<NodeContent>
    {
        private readonly NodeContent parent;

        internal NodeContentCollection(NodeContent parent)
        {
            this.parent = parent;
        }

        protected override void InsertItem(int index, NodeContent item)
        {
            item.Parent = parent;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A mesh: its positions and one geometry batch per material.</summary>
    public class MeshContent : NodeContent
    {
        public MeshContent()
        {
            Positions = new List<Vector3>();
            Geometry = new List<GeometryContent>();
        }

        public List<Vector3> Positions { get; private set; }
        public List<GeometryContent> Geometry { get; private set; }
    }

    /// <summary>Triangles that share one material: Indices index the Vertices, three per triangle.</summary>
    public class GeometryContent : ContentItem
    {
        public GeometryContent()
        {
            Indices = new IndexCollection();
            Vertices = new VertexContent();
        }

        public MeshContent Parent { get; set; }
        public IndexCollection Indices { get; private set; }
        public VertexContent Vertices { get; private set; }
        public MaterialContent Material { get; set; }
    }

    public sealed class IndexCollection : List<int>
    {
    }

    /// <summary>The vertices of a geometry: each has a position (an index into the mesh's) and channel data.</summary>
    public sealed class VertexContent
    {
        public VertexContent()
        {
            PositionIndices = new IndexCollection();
            Positions = new List<Vector3>();
            Channels = new VertexChannelCollection();
        }

        /// <summary>Each vertex's index into the mesh's Positions.</summary>
        public IndexCollection PositionIndices { get; private set; }
        /// <summary>Each vertex's position.</summary>
        public List<Vector3> Positions { get; private set; }
        public VertexChannelCollection Channels { get; private set; }
        public int VertexCount { get { return PositionIndices.Count; } }
    }

    /// <summary>Per-vertex data such as texture coordinates or colours, named after VertexChannelNames.</summary>
    public sealed class VertexChannel
    {
        public VertexChannel(string name, IList items)
        {
            Name = name;
            Items = items;
        }

        public string Name { get; private set; }
        public IList Items { get; private set; }
    }

    public sealed class VertexChannelCollection : Collection<VertexChannel>
    {
        /// <summary>Removes the channel with this name; false when there is none.</summary>
        public bool Remove(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                {
                    RemoveAt(i);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>Channel names: a usage followed by its index, e.g. "TextureCoordinate0".</summary>
    public static class VertexChannelNames
    {
        public static string TextureCoordinate(int usageIndex) { return "TextureCoordinate" + usageIndex; }
        public static string Normal(int usageIndex) { return "Normal" + usageIndex; }
        public static string Binormal(int usageIndex) { return "Binormal" + usageIndex; }
        public static string Tangent(int usageIndex) { return "Tangent" + usageIndex; }
        public static string Color(int usageIndex) { return "Color" + usageIndex; }
    }

    public class MaterialContent : ContentItem
    {
    }

    /// <summary>A fixed-function material with an optional texture.</summary>
    public class BasicMaterialContent : MaterialContent
    {
        public ExternalReference<TextureContent> Texture { get; set; }
    }

    /// <summary>A material drawn with an effect file (a .x material with an EffectInstance).</summary>
    public class EffectMaterialContent : MaterialContent
    {
        public ExternalReference<EffectContent> Effect { get; set; }
    }

    public class EffectContent : ContentItem
    {
    }

    /// <summary>A 2D texture: Width x Height pixels, four bytes (R, G, B, A) each, row by row.</summary>
    public class TextureContent : ContentItem
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public byte[] Pixels { get; set; }
    }
}
