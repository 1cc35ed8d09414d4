using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using SceneEngine;

namespace EnginePipeline
{
    /// <summary>
    /// Custom model processor. Replace a models texture with Tag to render the texture
    /// on the model in Scene-Editor
    /// </summary>
    [ContentProcessor(DisplayName = "Model - Scene Editor")]
    public class EngineModelProcessor : ModelProcessor
    {
        #region Properties
        /// <summary>
        /// Keep track of the full texture path. This is what Scene-Editor will load
        /// </summary>
        private List<string> fullTexturePaths = new List<string>();

        /// <summary>
        /// Keep track of the texture path relative to the model file. This is what
        /// Engine will load since engine has different loading code and does not have access to the
        /// full texture path
        /// </summary>
        private List<string> relativeTexturePaths = new List<string>();

        private List<Vector3> vertices = new List<Vector3>();
        #endregion

        #region Browsable Properties disabled
        [Browsable(false)]
        public override float RotationX
        {
            get { return base.RotationX; }
            set { base.RotationX = value; }
        }

        [Browsable(false)]
        public override float RotationY
        {
            get { return base.RotationY; }
            set { base.RotationY = value; }
        }

        [Browsable(false)]
        public override float RotationZ
        {
            get { return base.RotationZ; }
            set { base.RotationZ = value; }
        }
        #endregion

        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            // Vertices are gathered from the raw node tree before base processing alters the
            // input.
            FindVertices(input);

            // Base processing calls ConvertMaterial, which fills fullTexturePaths, so the loops
            // below must run after this call.
            ModelContent output = base.Process(input, context);

            // Loop through and convert all texture paths to relative paths
            for (int i = 0; i < fullTexturePaths.Count; i++)
            {
                // MakeRelativeUri resolves against the model file's folder. For example, a model
                // at C:/a/m.fbx and a texture at C:/a/tex/t.png give "tex/t.png".
                Uri modelRoot = new Uri(Path.GetFullPath(input.Identity.SourceFilename));
                Uri textureUri = new Uri(Path.GetFullPath(fullTexturePaths[i]));
                Uri relativeUri = modelRoot.MakeRelativeUri(textureUri);
                // Unescaping turns "%20" back into spaces, so the path matches the file name on
                // disk.
                string relativePath = Uri.UnescapeDataString(relativeUri.ToString());                
                relativeTexturePaths.Add(relativePath);
            }

            // Pop the texture onto ModelInformation
            int j = 0; // Used to assign texture to mesh parts
            foreach (ModelMeshContent mmc in output.Meshes)
            {
                foreach (ModelMeshPartContent mmpc in mmc.MeshParts)
                {
                    // Add tag containing full texture path to render texture on model in Scene-Editor
                    if (fullTexturePaths.Count > 0)
                        mmpc.Tag = fullTexturePaths[(int)MathHelper.Clamp(j++, 0, fullTexturePaths.Count-1)];
                }
            }

            SceneEngine.ModelInformation mInfo = new SceneEngine.ModelInformation();
            // The lists are assigned by reference, so the model info shares the processor's own
            // lists.
            mInfo.OriginalTexturePaths = this.fullTexturePaths;
            mInfo.RelativeTexturePaths = this.relativeTexturePaths;
            mInfo.Vertices = this.vertices;
            output.Tag = mInfo;

            return output;
        }

        /// <summary>
        /// Perform a depth search through all model nodes and collect the vertex positions
        /// of every mesh, transformed into model space and scaled by the processor scale.
        /// </summary>
        /// <param name="node">Process model with all child models</param>
        private void FindVertices(NodeContent node)
        {
            MeshContent mesh = node as MeshContent;

            if (mesh != null)
            {
                // AbsoluteTransform includes every parent transform, which puts positions in model
                // space.
                Matrix absTransform = mesh.AbsoluteTransform;

                // Iterate through all triangles that make up the model
                foreach (GeometryContent geometry in mesh.Geometry)
                {
                    // Positions are collected per index, so a shared vertex is added once for each
                    // triangle that uses it, and the list holds three entries per triangle.
                    foreach (int index in geometry.Indices)
                    {
                        // Obtain Vector3 from vertices
                        Vector3 vertex = (geometry.Vertices.Positions[index]);
                        
                        vertex = Vector3.Transform(vertex, absTransform);

                        // Scale the vertex estimate by the scale we used when rendering the model
                        vertex = Vector3.Transform(vertex, Matrix.CreateScale(this.Scale));
                        // The base processor's rotation is not applied here; only Scale is.
                        vertices.Add(vertex);
                    }
                } 
                
            }

            // Move on to traverse down more nodes
            foreach (NodeContent child in node.Children)
                FindVertices(child);
        }

        /// <summary>
        /// A collection of VertexContent channel names this processor can handle.
        /// This processor does not work with VertexContent which can throw an exception usually
        /// when the channel index isn't TEXTURECOORDINATE0, NORMAL0, BINORMAL0, or TANGENT0.
        /// </summary>
        private static IList<string> acceptableVertexChannelNames = new string[] {
            VertexChannelNames.TextureCoordinate(0),
            VertexChannelNames.Normal(0),
            VertexChannelNames.Binormal(0),
            VertexChannelNames.Tangent(0),
        };

        /// <summary>
        /// All this does is remove any VertexContent channels that won't be processed anyway.
        /// </summary>
        protected override void ProcessVertexChannel(GeometryContent geometry, int vertexChannelIndex, ContentProcessorContext context)
        {
            string name = geometry.Vertices.Channels[vertexChannelIndex].Name;
            // Channels not in the list are removed rather than passed to the base, which can throw
            // on them.
            if (acceptableVertexChannelNames.Contains(name))
            {
                base.ProcessVertexChannel(geometry, vertexChannelIndex, context);
            }
            else
            {
                geometry.Vertices.Channels.Remove(name);
            }
        }

        /// <summary>
        /// Converts an input material into its processed form.
        /// We are taking a look at material here and looking at its texture. If the material
        /// has a texture, we store its full path in the list of texture paths.
        /// These paths are later assigned to the Tag property of the ModelMeshParts so the
        /// runtime Model class can determine which mesh has which texture
        /// when loading a model into a Scene.
        /// </summary>
        /// <param name="material">XNA material</param>
        /// <param name="context">processor context</param>
        /// <returns></returns>
        protected override MaterialContent ConvertMaterial(MaterialContent material, ContentProcessorContext context)
        {
            BasicMaterialContent basicMaterial = material as BasicMaterialContent;
            // Any other material type stops the build with an error that names that type.
            if (basicMaterial == null)
            {
                throw new InvalidContentException(
                    string.Format("MaterialProcessor only supports BasicMaterialContent, but input mesh uses {0}.", material.GetType()));
            }

            // Materials without a texture add nothing, so the texture list can be shorter than the
            // number of mesh parts.
            if (basicMaterial.Texture != null)
                fullTexturePaths.Add(basicMaterial.Texture.Filename);

            return base.ConvertMaterial(basicMaterial, context);
        }
    }
}
