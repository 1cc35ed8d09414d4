// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Content): ContentReader and the type readers. The .xnb
// layout (written by the pipeline stand-in's compiler with a BinaryWriter, UTF-8):
//   'X','N','B','w'; byte 5; byte 0; int32 file length;
//   7-bit int R; R x { string reader type name; int32 version }; 7-bit int 0 (no shared resources);
//   the asset as an object value = 7-bit int type id (0 = null, else 1-based reader index) + its data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>Reads an .xnb file: its header, its reader list, then objects through those readers.</summary>
    public sealed class ContentReader : BinaryReader
    {
        private ContentTypeReader[] readers;

        internal ContentReader(ContentManager contentManager, Stream input, string assetName)
            : base(input, Encoding.UTF8)
        {
            ContentManager = contentManager;
            AssetName = assetName;
        }

        public ContentManager ContentManager { get; private set; }
        public string AssetName { get; private set; }

        /// <summary>The device of the manager's IGraphicsDeviceService, or null when there is none.</summary>
        internal GraphicsDevice GraphicsDevice
        {
            get
            {
                var service = ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService)) as IGraphicsDeviceService;
                return service == null ? null : service.GraphicsDevice;
            }
        }

        internal T ReadAsset<T>()
        {
            if (new string(ReadChars(4)) != "XNBw")
                throw new InvalidDataException("Not an XNB file.");
            byte version = ReadByte();
            ReadByte();
            ReadInt32();
            if (version != 5)
                throw new InvalidDataException("Unsupported XNB version " + version + ".");
            readers = new ContentTypeReader[Read7BitEncodedInt()];
            for (int i = 0; i < readers.Length; i++)
            {
                readers[i] = CreateReader(ReadString());
                ReadInt32();
            }
            if (Read7BitEncodedInt() != 0)
                throw new InvalidDataException("Shared resources are not supported.");
            return ReadObject<T>();
        }

        /// <summary>
        /// Finds a reader class by name: in this assembly and by Type.GetType, then in the loaded
        /// assemblies, then by loading the assembly named after the comma.
        /// </summary>
        private static ContentTypeReader CreateReader(string name)
        {
            int comma = name.IndexOf(',');
            string typeName = (comma < 0 ? name : name.Substring(0, comma)).Trim();
            Type type = typeof(ContentReader).Assembly.GetType(typeName) ?? Type.GetType(name)
                        ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
            if (type == null && comma >= 0)
                type = Assembly.Load(name.Substring(comma + 1).Trim()).GetType(typeName);
            if (type == null)
                throw new InvalidDataException("Content type reader \"" + name + "\" not found.");
            return (ContentTypeReader)Activator.CreateInstance(type, true);
        }

        /// <summary>Reads an object value: its reader id, then that reader's data (null for id 0).</summary>
        public T ReadObject<T>()
        {
            return ReadObject(default(T));
        }

        public T ReadObject<T>(T existingInstance)
        {
            int id = Read7BitEncodedInt();
            if (id == 0)
                return default(T);
            if (id > readers.Length)
                throw new InvalidDataException("Bad type reader index " + id + ".");
            return (T)readers[id - 1].Read(this, existingInstance);
        }

        public Vector3 ReadVector3()
        {
            return new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
        }

        /// <summary>Reads 16 floats, M11, M12 ... M44.</summary>
        public Matrix ReadMatrix()
        {
            return new Matrix(ReadSingle(), ReadSingle(), ReadSingle(), ReadSingle(),
                              ReadSingle(), ReadSingle(), ReadSingle(), ReadSingle(),
                              ReadSingle(), ReadSingle(), ReadSingle(), ReadSingle(),
                              ReadSingle(), ReadSingle(), ReadSingle(), ReadSingle());
        }

        public BoundingSphere ReadBoundingSphere()
        {
            Vector3 center = ReadVector3();
            return new BoundingSphere(center, ReadSingle());
        }
    }

    /// <summary>Reads one type of object from an .xnb file.</summary>
    public abstract class ContentTypeReader
    {
        protected ContentTypeReader(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; private set; }

        protected internal abstract object Read(ContentReader input, object existingInstance);
    }

    /// <summary>Reads objects of type T.</summary>
    public abstract class ContentTypeReader<T> : ContentTypeReader
    {
        protected ContentTypeReader()
            : base(typeof(T))
        {
        }

        protected internal override object Read(ContentReader input, object existingInstance)
        {
            return Read(input, existingInstance == null ? default(T) : (T)existingInstance);
        }

        protected internal abstract T Read(ContentReader input, T existingInstance);
    }

    /// <summary>"Microsoft.Xna.Framework.Content.StringReader": a BinaryWriter string.</summary>
    internal sealed class StringReader : ContentTypeReader<string>
    {
        protected internal override string Read(ContentReader input, string existingInstance)
        {
            return input.ReadString();
        }
    }

    /// <summary>"Microsoft.Xna.Framework.Content.Texture2DReader": width, height, then R,G,B,A bytes row by row.</summary>
    internal sealed class Texture2DReader : ContentTypeReader<Texture2D>
    {
        protected internal override Texture2D Read(ContentReader input, Texture2D existingInstance)
        {
            int width = input.ReadInt32(), height = input.ReadInt32();
            byte[] bytes = input.ReadBytes(width * height * 4);
            var pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = new Color(bytes[4 * i], bytes[4 * i + 1], bytes[4 * i + 2], bytes[4 * i + 3]);
            var texture = new Texture2D(input.GraphicsDevice, width, height);
            texture.SetData(pixels);
            return texture;
        }
    }

    /// <summary>
    /// "Microsoft.Xna.Framework.Content.ModelReader": bones { name, transform, parent index }, meshes
    /// { name, parent bone, bounding sphere, parts { vertex offset, vertex count, start index,
    /// primitive count, tag }, tag }, root bone index, tag.
    /// </summary>
    internal sealed class ModelReader : ContentTypeReader<Model>
    {
        protected internal override Model Read(ContentReader input, Model existingInstance)
        {
            var bones = new ModelBone[input.ReadInt32()];
            var parents = new int[bones.Length];
            for (int i = 0; i < bones.Length; i++)
            {
                string name = input.ReadString();
                bones[i] = new ModelBone(name, i, input.ReadMatrix());
                parents[i] = input.ReadInt32();
            }
            for (int i = 0; i < bones.Length; i++)
                bones[i].Parent = Bone(bones, parents[i]);
            GraphicsDevice device = input.GraphicsDevice;
            var meshes = new ModelMesh[input.ReadInt32()];
            for (int i = 0; i < meshes.Length; i++)
            {
                string name = input.ReadString();
                ModelBone parent = Bone(bones, input.ReadInt32());
                BoundingSphere sphere = input.ReadBoundingSphere();
                var parts = new ModelMeshPart[input.ReadInt32()];
                for (int j = 0; j < parts.Length; j++)
                {
                    parts[j] = new ModelMeshPart
                    {
                        VertexOffset = input.ReadInt32(),
                        NumVertices = input.ReadInt32(),
                        StartIndex = input.ReadInt32(),
                        PrimitiveCount = input.ReadInt32(),
                        Tag = input.ReadObject<object>(),
                        Effect = new BasicEffect(device),
                    };
                    parts[j].VertexBuffer = new VertexBuffer(device, parts[j].NumVertices);
                    parts[j].IndexBuffer = new IndexBuffer(device, parts[j].PrimitiveCount * 3);
                }
                meshes[i] = new ModelMesh(name, parent, sphere, parts, input.ReadObject<object>());
            }
            ModelBone root = Bone(bones, input.ReadInt32());
            return new Model(bones, meshes, root, input.ReadObject<object>());
        }

        private static ModelBone Bone(ModelBone[] bones, int index)
        {
            return index < 0 ? null : bones[index];
        }
    }
}
