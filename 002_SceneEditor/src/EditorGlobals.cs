using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Build.Evaluation;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SceneEditor
{
    /// <summary>
    /// Services shared across the editor: the content project of the opened game (edited in process
    /// through MSBuild), the content managers and the model manager.
    /// </summary>
    public static class EditorGlobals
    {
        static string contentProjectFile;

        /// <summary>The folder of the content project; content item paths are relative to it.</summary>
        public static string ContentPath { get; private set; }

        /// <summary>Content built by the editor's ContentBuilder (imported models).</summary>
        public static ContentManager BuiltContent { get; set; }

        /// <summary>The editor's own content (Content/Editor beside the program).</summary>
        public static ContentManager EditorContent { get; set; }

        public static ModelManager ModelManager { get; set; }

        /// <summary>Makes the given .contentproj the project the content item methods edit.</summary>
        public static void Initialize(string contentProjFile)
        {
            contentProjectFile = contentProjFile;
            ContentPath = Path.GetDirectoryName(contentProjFile);
        }

        /// <summary>
        /// The project loaded from the file in the global project collection: the one already
        /// loaded there if any (loading a file twice throws), else a newly loaded one.
        /// </summary>
        public static Project GetProject(string projFile)
        {
            ProjectCollection projects = ProjectCollection.GlobalProjectCollection;
            Project project = projects.GetLoadedProjects(Path.GetFullPath(projFile)).FirstOrDefault();
            return project ?? projects.LoadProject(projFile);
        }

        /// <summary>Whether the content project compiles the file (path relative to ContentPath).</summary>
        public static bool ContainsContentItem(string include)
        {
            return FindContentItem(include) != null;
        }

        /// <summary>
        /// Adds a Compile item with Name metadata, and Importer and Processor metadata when given, to
        /// the content project and saves it.
        /// </summary>
        public static void AddContentItem(string name, string include, string importer, string processor)
        {
            Project project = GetProject(contentProjectFile);
            ProjectItem item = project.AddItem("Compile", include)[0];
            item.SetMetadataValue("Name", name);
            if (importer != null)
                item.SetMetadataValue("Importer", importer);
            if (processor != null)
                item.SetMetadataValue("Processor", processor);
            project.Save();
        }

        /// <summary>Adds a scene file (Scenes\name.scn) to the content project, as the splash does.</summary>
        public static void AddItem(string name, string include)
        {
            AddContentItem(name, include, "EngineXmlImporter", "EngineSceneProcessor");
        }

        /// <summary>Removes the item of the file includeNoExt + ext from the content project and saves it.</summary>
        public static void RemoveContentItem(string includeNoExt, string ext)
        {
            ProjectItem item = FindContentItem(includeNoExt + ext);
            if (item != null)
            {
                item.Project.RemoveItem(item);
                item.Project.Save();
            }
        }

        /// <summary>
        /// A size x size opaque thumbnail of the texture's pixels (nearest pixel), or null for no texture.
        /// Alpha is dropped: the colour map keeps material 4's weight there.
        /// </summary>
        public static Image Texture2DToImage(Texture2D texture, int size)
        {
            if (texture == null)
                return null;

            Microsoft.Xna.Framework.Color[] pixels = new Microsoft.Xna.Framework.Color[texture.Width * texture.Height];
            texture.GetData(pixels);

            Bitmap image = new Bitmap(size, size);
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    Microsoft.Xna.Framework.Color c = pixels[y * texture.Height / size * texture.Width + x * texture.Width / size];
                    image.SetPixel(x, y, Color.FromArgb(c.R, c.G, c.B));
                }
            }
            return image;
        }

        /// <summary>
        /// The Compile item of the content project whose path is the given one; '\' and '/' match,
        /// since the editor builds paths both ways.
        /// </summary>
        static ProjectItem FindContentItem(string include)
        {
            string path = include.Replace('\\', '/');
            return GetProject(contentProjectFile).GetItems("Compile")
                .FirstOrDefault(item => item.EvaluatedInclude.Replace('\\', '/') == path);
        }
    }
}
