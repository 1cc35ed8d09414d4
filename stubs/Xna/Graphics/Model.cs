// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): models as the ContentManager stand-in loads
// them: bones with their transforms, meshes with bounding spheres and parts with tags. Drawing does
// nothing; each part has a BasicEffect and plain vertex and index buffers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>A model: its bone tree, meshes and tag (the pipeline's processor output).</summary>
    public sealed class Model
    {
        internal Model(IList<ModelBone> bones, IList<ModelMesh> meshes, ModelBone root, object tag)
        {
            Bones = new ModelBoneCollection(bones);
            Meshes = new ModelMeshCollection(meshes);
            Root = root;
            Tag = tag;
        }

        public ModelBoneCollection Bones { get; private set; }
        public ModelMeshCollection Meshes { get; private set; }
        public ModelBone Root { get; set; }
        public object Tag { get; set; }

        /// <summary>Fills destination with each bone's transform relative to the model (bone first, then its parents).</summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            foreach (ModelBone bone in Bones)
            {
                Matrix transform = bone.Transform;
                for (ModelBone parent = bone.Parent; parent != null; parent = parent.Parent)
                    transform = transform * parent.Transform;
                destinationBoneTransforms[bone.Index] = transform;
            }
        }
    }

    /// <summary>A node of the model's transform tree.</summary>
    public sealed class ModelBone
    {
        internal ModelBone(string name, int index, Matrix transform)
        {
            Name = name;
            Index = index;
            Transform = transform;
        }

        public string Name { get; private set; }
        public int Index { get; private set; }
        /// <summary>The transform relative to the parent bone.</summary>
        public Matrix Transform { get; set; }
        public ModelBone Parent { get; internal set; }
    }

    /// <summary>A mesh: its parts, bounding sphere and parent bone.</summary>
    public sealed class ModelMesh
    {
        internal ModelMesh(string name, ModelBone parentBone, BoundingSphere boundingSphere, IList<ModelMeshPart> parts, object tag)
        {
            Name = name;
            ParentBone = parentBone;
            BoundingSphere = boundingSphere;
            MeshParts = new ModelMeshPartCollection(parts);
            Effects = new ModelEffectCollection(parts.Select(p => p.Effect).Where(e => e != null).Distinct().ToList());
            Tag = tag;
        }

        public string Name { get; private set; }
        public ModelBone ParentBone { get; private set; }
        public BoundingSphere BoundingSphere { get; set; }
        public ModelMeshPartCollection MeshParts { get; private set; }
        public object Tag { get; set; }

        /// <summary>The distinct effects of the parts, which are set before the mesh is made.</summary>
        public ModelEffectCollection Effects { get; private set; }

        /// <summary>Draws the parts with their effects (draws nothing).</summary>
        public void Draw()
        {
        }
    }

    /// <summary>A part of a mesh: a range of its vertices and indices drawn with one effect.</summary>
    public sealed class ModelMeshPart
    {
        internal ModelMeshPart()
        {
        }

        public Effect Effect { get; internal set; }
        public VertexBuffer VertexBuffer { get; set; }
        public IndexBuffer IndexBuffer { get; set; }
        public int VertexOffset { get; set; }
        public int NumVertices { get; set; }
        public int StartIndex { get; set; }
        public int PrimitiveCount { get; set; }
        public object Tag { get; set; }
    }

    public sealed class ModelBoneCollection : ReadOnlyCollection<ModelBone>
    {
        internal ModelBoneCollection(IList<ModelBone> list) : base(list) { }
    }

    public sealed class ModelMeshCollection : ReadOnlyCollection<ModelMesh>
    {
        internal ModelMeshCollection(IList<ModelMesh> list) : base(list) { }
    }

    public sealed class ModelMeshPartCollection : ReadOnlyCollection<ModelMeshPart>
    {
        internal ModelMeshPartCollection(IList<ModelMeshPart> list) : base(list) { }
    }

    public sealed class ModelEffectCollection : ReadOnlyCollection<Effect>
    {
        internal ModelEffectCollection(IList<Effect> list) : base(list) { }
    }
}
