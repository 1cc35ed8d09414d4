// Stand-in for XNA 4.0's standard importers (Microsoft.Xna.Framework.Content.Pipeline): text DirectX .x
// files (frames, meshes, faces, material lists, texture file names, texture coordinates, vertex colours)
// and images (decoded as Texture2D.FromStream decodes them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content.Pipeline
{
    /// <summary>
    /// Imports a text .x file: each Frame becomes a NodeContent with its FrameTransformMatrix, each Mesh
    /// a MeshContent whose faces (polygons are split into triangle fans) are grouped into one geometry per
    /// material of its MeshMaterialList. Texture and effect file names are resolved against the .x file's folder.
    /// </summary>
    [ContentImporter(".x", DefaultProcessor = "ModelProcessor", DisplayName = "X File - XNA Framework")]
    public class XImporter : ContentImporter<NodeContent>
    {
        /// <summary>A parsed data object: its values in order, its child objects, or a reference to a named one.</summary>
        private sealed class XObject
        {
            public string Type, Name, Reference;
            public List<string> Values = new List<string>();
            public List<XObject> Children = new List<XObject>();

            public XObject Child(string type)
            {
                return Children.Find(c => c.Type == type);
            }

            public float Float(int i)
            {
                return float.Parse(Values[i], CultureInfo.InvariantCulture);
            }

            public int Int(int i)
            {
                return int.Parse(Values[i], CultureInfo.InvariantCulture);
            }
        }

        private ContentIdentity identity;
        private string folder;
        private Dictionary<string, XObject> named = new Dictionary<string, XObject>();

        public override NodeContent Import(string filename, ContentImporterContext context)
        {
            identity = new ContentIdentity(Path.GetFullPath(filename));
            folder = Path.GetDirectoryName(identity.SourceFilename);
            string text = File.ReadAllText(filename);
            if (!text.StartsWith("xof ") || text.Substring(8, 3) != "txt")
                throw new InvalidContentException(filename + " is not a text .x file.");

            List<string> tokens = Tokenize(text.Substring(text.IndexOf('\n') + 1));
            List<XObject> objects = new List<XObject>();
            for (int i = 0; i < tokens.Count; )
            {
                if (tokens[i] == "template")
                    i = tokens.IndexOf("}", i) + 1;
                else
                    objects.Add(Parse(tokens, ref i));
            }

            NodeContent root = new NodeContent { Name = Path.GetFileNameWithoutExtension(filename), Identity = identity };
            foreach (XObject o in objects)
                AddNode(root, o);
            return root;
        }

        /// <summary>Splits the text into words, strings and braces; ',' and ';' only separate, GUIDs and comments are dropped.</summary>
        private static List<string> Tokenize(string text)
        {
            List<string> tokens = new List<string>();
            for (int i = 0; i < text.Length; )
            {
                char c = text[i];
                if (char.IsWhiteSpace(c) || c == ',' || c == ';')
                    i++;
                else if (c == '#' || (c == '/' && i + 1 < text.Length && text[i + 1] == '/'))
                    i = text.IndexOf('\n', i) < 0 ? text.Length : text.IndexOf('\n', i);
                else if (c == '<')
                    i = text.IndexOf('>', i) + 1;
                else if (c == '{' || c == '}')
                {
                    tokens.Add(c.ToString());
                    i++;
                }
                else if (c == '"')
                {
                    int end = text.IndexOf('"', i + 1);
                    tokens.Add(text.Substring(i, end - i + 1));
                    i = end + 1;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && ",;{}\"".IndexOf(text[i]) < 0)
                        i++;
                    tokens.Add(text.Substring(start, i - start));
                }
            }
            return tokens;
        }

        /// <summary>Parses "Type [Name] { values, children, { Reference } }" starting at tokens[i].</summary>
        private XObject Parse(List<string> tokens, ref int i)
        {
            XObject o = new XObject { Type = tokens[i++] };
            if (tokens[i] != "{")
                o.Name = tokens[i++];
            if (tokens[i++] != "{")
                throw new InvalidContentException(string.Format("{0}: '{{' expected after {1}.", identity.SourceFilename, o.Type));
            while (tokens[i] != "}")
            {
                string t = tokens[i];
                if (t == "{")
                {
                    o.Children.Add(new XObject { Reference = tokens[i + 1] });
                    i += 3;
                }
                else if (char.IsLetter(t[0]) || t[0] == '_')
                    o.Children.Add(Parse(tokens, ref i));
                else
                {
                    o.Values.Add(t[0] == '"' ? t.Substring(1, t.Length - 2) : t);
                    i++;
                }
            }
            i++;
            if (o.Name != null)
                named[o.Name] = o;
            return o;
        }

        /// <summary>
        /// Objects other than Frame and Mesh, such as an AnimationSet, add nothing to the tree
        /// here, whereas XNA's importer turns animation sets into animation content on the nodes.
        /// </summary>
        private void AddNode(NodeContent parent, XObject o)
        {
            if (o.Type == "Mesh")
                parent.Children.Add(ReadMesh(o));
            else if (o.Type == "Frame")
            {
                NodeContent node = new NodeContent { Name = o.Name, Identity = identity };
                XObject m = o.Child("FrameTransformMatrix");
                if (m != null)
                {
                    node.Transform = new Matrix(m.Float(0), m.Float(1), m.Float(2), m.Float(3), m.Float(4), m.Float(5), m.Float(6), m.Float(7),
                        m.Float(8), m.Float(9), m.Float(10), m.Float(11), m.Float(12), m.Float(13), m.Float(14), m.Float(15));
                }
                parent.Children.Add(node);
                foreach (XObject child in o.Children)
                    AddNode(node, child);
            }
        }

        /// <summary>
        /// Only positions, faces, the material list, texture coordinates and vertex colours are
        /// read, so MeshNormals and skin weights in the file are ignored here, while XNA's importer
        /// brings them in as vertex channels.
        /// </summary>
        private MeshContent ReadMesh(XObject o)
        {
            MeshContent mesh = new MeshContent { Name = o.Name, Identity = identity };
            int k = 0;
            int count = o.Int(k++);
            for (int i = 0; i < count; i++, k += 3)
                mesh.Positions.Add(new Vector3(o.Float(k), o.Float(k + 1), o.Float(k + 2)));
            List<int[]> faces = new List<int[]>();
            count = o.Int(k++);
            for (int i = 0; i < count; i++)
            {
                int[] face = new int[o.Int(k++)];
                for (int j = 0; j < face.Length; j++)
                    face[j] = o.Int(k++);
                faces.Add(face);
            }

            // Materials: the list's materials in order, and each face's index into them.
            List<MaterialContent> materials = new List<MaterialContent>();
            XObject list = o.Child("MeshMaterialList");
            if (list != null)
            {
                foreach (XObject m in list.Children)
                    materials.Add(ReadMaterial(m.Reference != null ? named[m.Reference] : m));
            }
            if (materials.Count == 0)
                materials.Add(null);

            // Per-position channels: texture coordinates and vertex colours.
            Vector2[] uv = null;
            XObject coords = o.Child("MeshTextureCoords");
            if (coords != null)
            {
                uv = new Vector2[coords.Int(0)];
                for (int i = 0; i < uv.Length; i++)
                    uv[i] = new Vector2(coords.Float(1 + 2 * i), coords.Float(2 + 2 * i));
            }
            Color[] colors = null;
            XObject vertexColors = o.Child("MeshVertexColors");
            if (vertexColors != null)
            {
                colors = new Color[mesh.Positions.Count];
                for (int i = 0, n = vertexColors.Int(0); i < n; i++)
                {
                    int v = 1 + 5 * i;
                    colors[vertexColors.Int(v)] = new Color((int)(vertexColors.Float(v + 1) * 255), (int)(vertexColors.Float(v + 2) * 255),
                        (int)(vertexColors.Float(v + 3) * 255), (int)(vertexColors.Float(v + 4) * 255));
                }
            }

            for (int m = 0; m < materials.Count; m++)
            {
                GeometryContent geometry = new GeometryContent { Parent = mesh, Material = materials[m], Identity = identity };
                List<Vector2> geometryUv = new List<Vector2>();
                List<Color> geometryColors = new List<Color>();
                Dictionary<int, int> vertexOf = new Dictionary<int, int>();
                for (int f = 0; f < faces.Count; f++)
                {
                    // A list shorter than the faces gives its last index to the rest.
                    if (list != null && list.Int(2 + Math.Min(f, list.Int(1) - 1)) != m)
                        continue;
                    int[] face = faces[f];
                    for (int t = 1; t + 1 < face.Length; t++)
                    {
                        foreach (int position in new int[] { face[0], face[t], face[t + 1] })
                        {
                            int vertex;
                            if (!vertexOf.TryGetValue(position, out vertex))
                            {
                                vertex = vertexOf[position] = vertexOf.Count;
                                geometry.Vertices.PositionIndices.Add(position);
                                geometry.Vertices.Positions.Add(mesh.Positions[position]);
                                if (uv != null)
                                    geometryUv.Add(uv[position]);
                                if (colors != null)
                                    geometryColors.Add(colors[position]);
                            }
                            geometry.Indices.Add(vertex);
                        }
                    }
                }
                if (geometry.Indices.Count == 0)
                    continue;
                if (uv != null)
                    geometry.Vertices.Channels.Add(new VertexChannel(VertexChannelNames.TextureCoordinate(0), geometryUv));
                if (colors != null)
                    geometry.Vertices.Channels.Add(new VertexChannel(VertexChannelNames.Color(0), geometryColors));
                mesh.Geometry.Add(geometry);
            }
            return mesh;
        }

        /// <summary>A Material with an EffectInstance is an effect material; otherwise a basic one with its TextureFilename.</summary>
        private MaterialContent ReadMaterial(XObject o)
        {
            XObject effect = o.Child("EffectInstance");
            if (effect != null)
                return new EffectMaterialContent { Name = o.Name, Identity = identity, Effect = new ExternalReference<EffectContent>(Resolve(effect.Values[0])) };
            // The Material's colour and power values are not read, so a basic material holds only
            // its name and texture, while XNA's importer also sets its diffuse, specular and
            // emissive colours and specular power.
            BasicMaterialContent material = new BasicMaterialContent { Name = o.Name, Identity = identity };
            XObject texture = o.Child("TextureFilename");
            if (texture != null)
                material.Texture = new ExternalReference<TextureContent>(Resolve(texture.Values[0]));
            return material;
        }

        private string Resolve(string path)
        {
            return Path.GetFullPath(Path.Combine(folder, path.Replace("\\\\", "/").Replace('\\', '/')));
        }
    }

    /// <summary>Imports an image file as a TextureContent with its pixels.</summary>
    [ContentImporter(".png", ".bmp", ".jpg", DefaultProcessor = "TextureProcessor", DisplayName = "Texture - XNA Framework")]
    public class TextureImporter : ContentImporter<TextureContent>
    {
        /// <summary>
        /// This stub returns a plain TextureContent with one flat RGBA byte array, whereas XNA's
        /// importer returns a Texture2DContent holding mipmap chains and also accepts formats such
        /// as .dds and .tga.
        /// </summary>
        public override TextureContent Import(string filename, ContentImporterContext context)
        {
            using (FileStream stream = File.OpenRead(filename))
            {
                Texture2D texture = Texture2D.FromStream(null, stream);
                Color[] colors = new Color[texture.Width * texture.Height];
                texture.GetData(colors);
                byte[] pixels = new byte[colors.Length * 4];
                for (int i = 0; i < colors.Length; i++)
                {
                    pixels[4 * i] = colors[i].R;
                    pixels[4 * i + 1] = colors[i].G;
                    pixels[4 * i + 2] = colors[i].B;
                    pixels[4 * i + 3] = colors[i].A;
                }
                return new TextureContent { Width = texture.Width, Height = texture.Height, Pixels = pixels, Identity = new ContentIdentity(Path.GetFullPath(filename)) };
            }
        }
    }
}
