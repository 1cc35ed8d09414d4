// Stand-in for XNA 4.0's content compiler (Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler):
// ContentWriter, the type writers and the built-in writers for strings, textures and models. The file
// format is the one the stand-in ContentManager reads (a header listing runtime reader names, then objects).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;

namespace Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler
{
    /// <summary>Marks a ContentTypeWriter for the compiler to find.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentTypeWriterAttribute : Attribute
    {
    }

    /// <summary>Writes one type of content; names the runtime reader that reads it back.</summary>
    public abstract class ContentTypeWriter
    {
        protected ContentTypeWriter(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; private set; }

        public abstract string GetRuntimeReader(TargetPlatform targetPlatform);

        internal abstract void WriteObject(ContentWriter output, object value);
    }

    public abstract class ContentTypeWriter<T> : ContentTypeWriter
    {
        protected ContentTypeWriter() : base(typeof(T)) { }

        protected abstract void Write(ContentWriter output, T value);

        internal sealed override void WriteObject(ContentWriter output, object value)
        {
            Write(output, (T)value);
        }
    }

    /// <summary>
    /// Writes a compiled asset. Values go to a buffer while the writers they use are listed; Finish
    /// then writes the file: header, reader names, no shared resources, the buffered primary object.
    /// </summary>
    public sealed class ContentWriter : BinaryWriter
    {
        private readonly IList<ContentTypeWriter> writers;
        private readonly List<ContentTypeWriter> used = new List<ContentTypeWriter>();

        internal ContentWriter(IList<ContentTypeWriter> writers) : base(new MemoryStream(), Encoding.UTF8)
        {
            this.writers = writers;
        }

        /// <summary>
        /// Always Windows in this stub; XNA's ContentWriter gives the platform the content is being
        /// built for.
        /// </summary>
        public TargetPlatform TargetPlatform { get { return TargetPlatform.Windows; } }

        public void Write(Vector3 value)
        {
            Write(value.X);
            Write(value.Y);
            Write(value.Z);
        }

        public void Write(Matrix value)
        {
            foreach (float f in new[] { value.M11, value.M12, value.M13, value.M14, value.M21, value.M22, value.M23, value.M24,
                value.M31, value.M32, value.M33, value.M34, value.M41, value.M42, value.M43, value.M44 })
                Write(f);
        }

        public void Write(BoundingSphere value)
        {
            Write(value.Center);
            Write(value.Radius);
        }

        /// <summary>Writes the value's reader index (0 for null) and the data of the writer for its runtime type.</summary>
        public void WriteObject<T>(T value)
        {
            if (value == null)
            {
                Write7BitEncodedInt(0);
                return;
            }
            Type type = value.GetType();
            ContentTypeWriter writer = writers.FirstOrDefault(w => w.TargetType == type)
                ?? writers.FirstOrDefault(w => w.TargetType.IsAssignableFrom(type));
            // With no matching writer this stub throws; XNA falls back to a reflection-based
            // writer it builds for the type.
            if (writer == null)
                throw new InvalidContentException("No ContentTypeWriter writes " + type.FullName + ".");
            if (!used.Contains(writer))
                used.Add(writer);
            Write7BitEncodedInt(used.IndexOf(writer) + 1);
            writer.WriteObject(this, value);
        }

        internal void Finish(string path)
        {
            Flush();
            byte[] body = ((MemoryStream)BaseStream).ToArray();
            using (ContentWriter file = new ContentWriter(writers))
            {
                file.Write(Encoding.ASCII.GetBytes("XNBw"));
                file.Write((byte)5);
                file.Write((byte)0);
                file.Write(0);
                file.Write7BitEncodedInt(used.Count);
                foreach (ContentTypeWriter writer in used)
                {
                    file.Write(writer.GetRuntimeReader(TargetPlatform));
                    file.Write(0);
                }
                // Shared resources are always counted as zero here; this stub has no
                // WriteSharedResource, which XNA's ContentWriter offers.
                file.Write7BitEncodedInt(0);
                file.Write(body);
                file.Seek(6, SeekOrigin.Begin);
                file.Write((int)file.BaseStream.Length);
                file.Flush();
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, ((MemoryStream)file.BaseStream).ToArray());
            }
        }

        /// <summary>Creates the [ContentTypeWriter] writers of the given assemblies.</summary>
        internal static List<ContentTypeWriter> FindWriters(IEnumerable<Assembly> assemblies)
        {
            return assemblies.SelectMany(a => a.GetTypes())
                .Where(t => !t.IsAbstract && typeof(ContentTypeWriter).IsAssignableFrom(t) && t.IsDefined(typeof(ContentTypeWriterAttribute), false))
                .Select(t => (ContentTypeWriter)Activator.CreateInstance(t, true)).ToList();
        }
    }

    [ContentTypeWriter]
    internal sealed class StringWriter : ContentTypeWriter<string>
    {
        protected override void Write(ContentWriter output, string value)
        {
            output.Write(value);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Microsoft.Xna.Framework.Content.StringReader";
        }
    }

    [ContentTypeWriter]
    internal sealed class TextureWriter : ContentTypeWriter<TextureContent>
    {
        /// <summary>
        /// Only width, height and raw pixels are written; XNA's texture writer also writes the
        /// surface format, the mip count and a byte size before each level's data.
        /// </summary>
        protected override void Write(ContentWriter output, TextureContent value)
        {
            output.Write(value.Width);
            output.Write(value.Height);
            output.Write(value.Pixels);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Microsoft.Xna.Framework.Content.Texture2DReader";
        }
    }

    /// <summary>Writes the bones, then each mesh with its parts and tags, then the root bone and the model's tag.</summary>
    [ContentTypeWriter]
    internal sealed class ModelWriter : ContentTypeWriter<ModelContent>
    {
        /// <summary>
        /// Unlike XNA's model writer, no vertex buffers, index buffers or effects are written, and
        /// bone references are plain ints rather than sized by the bone count.
        /// </summary>
        protected override void Write(ContentWriter output, ModelContent value)
        {
            output.Write(value.Bones.Count);
            foreach (ModelBoneContent bone in value.Bones)
            {
                output.Write(bone.Name ?? "");
                output.Write(bone.Transform);
                output.Write(bone.Parent == null ? -1 : bone.Parent.Index);
            }
            output.Write(value.Meshes.Count);
            foreach (ModelMeshContent mesh in value.Meshes)
            {
                output.Write(mesh.Name ?? "");
                output.Write(mesh.ParentBone.Index);
                output.Write(mesh.BoundingSphere);
                output.Write(mesh.MeshParts.Count);
                foreach (ModelMeshPartContent part in mesh.MeshParts)
                {
                    output.Write(part.VertexOffset);
                    output.Write(part.NumVertices);
                    output.Write(part.StartIndex);
                    output.Write(part.PrimitiveCount);
                    output.WriteObject(part.Tag);
                }
                output.WriteObject(mesh.Tag);
            }
            output.Write(value.Root.Index);
            output.WriteObject(value.Tag);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Microsoft.Xna.Framework.Content.ModelReader";
        }
    }
}
