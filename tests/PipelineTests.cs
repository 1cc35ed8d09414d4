/*
 * Builds content with MSBuild and loads the output through an XNA ContentManager to check the
 * engine's model importer and processors. The first test builds a sample content project from test
 * data into a temp folder, then checks the texture tags on mesh parts, the ModelInformation kept
 * in Model.Tag and a built scene. The second goes through EditorGlobals and ContentBuilder and
 * checks that an imported model is also recorded in the game's content project. The third checks
 * the error text for a material the processor rejects. The static constructor calls
 * UseMSBuildBesideTests once, before any test in the class runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using Microsoft.Build.Evaluation;
using Microsoft.Build.Execution;
using Microsoft.Build.Framework;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SceneEngine;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>The content build (stand-in task and targets) with EnginePipeline's importer and processors.</summary>
    [Collection("ContentBuild")]
    public class PipelineTests
    {
        /// <summary>
        /// Every input file comes from tests/Data/Pipeline under the repository root.
        /// </summary>
        private static readonly string data = Path.Combine(TestSupport.Repository(), "tests", "Data", "Pipeline");

        static PipelineTests()
        {
            TestSupport.UseMSBuildBesideTests();
        }

        [Fact]
        public void ContentProjectBuildsTexturedModelAndScene()
        {
            // Built the way Editor.TryBuildContent builds a game's content project.
            string output = TestSupport.NewTempFolder() + Path.DirectorySeparatorChar;
            ProjectInstance instance = new ProjectInstance(Path.Combine(data, "Content.contentproj"));
            // The output folder ends with a directory separator, and the project builds into a
            // Content folder beneath it, which is the root the ContentManager later loads from.
            instance.SetProperty("ParentOutputDir", output);
            ErrorLogger logger = new ErrorLogger();
            // An empty target list builds the project's default targets, and the logger collects
            // errors for the message below.
            BuildResult result = BuildManager.DefaultBuildManager.Build(new BuildParameters { Loggers = new ILogger[] { logger } },
                new BuildRequestData(instance, new string[0]));
            // The logged errors become the assertion message, so a failed build shows its MSBuild
            // errors instead of just false.
            Assert.True(result.OverallResult == BuildResultCode.Success, string.Join("\n", logger.Errors));

            ContentManager content = new ContentManager(new ServiceContainer(), Path.Combine(output, "Content"));
            // Each mesh part's Tag is expected to be the full source path of its texture, in mesh
            // order: a.png first, then tex/b.png.
            Model model = content.Load<Model>(@"Models\two");
            string models = Path.Combine(data, "Models");
            Assert.Equal(new object[] { Path.Combine(models, "a.png"), Path.Combine(models, "tex", "b.png") },
                model.Meshes.SelectMany(m => m.MeshParts).Select(p => p.Tag).ToArray());

            ModelInformation information = (ModelInformation)model.Tag;
            // ModelInformation keeps the same textures as paths relative to the Models folder,
            // with forward slashes.
            Assert.Equal(new[] { "a.png", "tex/b.png" }, information.RelativeTexturePaths);
            // The quad and the triangle give three vertices each, moved by the frame, then scaled by 2.
            Assert.Equal(new[] { new Vector3(0, 2, 0), new Vector3(2, 2, 0), new Vector3(2, 2, 2), new Vector3(0, 2, 0), new Vector3(2, 2, 2),
                new Vector3(0, 2, 2), new Vector3(2, 2, 0), new Vector3(4, 2, 0), new Vector3(2, 2, 2) }, information.Vertices);

            // The scene builds to a string asset whose text contains an empty Objects element.
            Assert.Contains("<Objects />", content.Load<string>("Scenes/level"));
        }

        [Fact]
        public void ImportedModelsBuildIntoTheOutputFolderAndJoinTheContentProject()
        {
            string project = Path.Combine(TestSupport.NewTempFolder(), "Content.contentproj");
            // The content project starts as an empty MSBuild project, so any item found in it
            // later was added by the import.
            File.WriteAllText(project, "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\" />");
            EditorGlobals.Initialize(project);
            ContentBuilder builder = new ContentBuilder();
            // Queues two.x to be built under the asset name Models/Imported with
            // EngineModelProcessor; the null argument is passed as given.
            builder.Add(Path.Combine(data, "Models", "two.x"), Path.Combine("Models", "Imported"), null, "EngineModelProcessor");

            // Build returns error text, and an empty string means success; the last test in this
            // class reads the same return value for a failure message.
            Assert.Equal("", builder.Build("Models"));
            Model model = new ContentManager(new ServiceContainer(), builder.OutputDirectory).Load<Model>(@"Models\Imported");
            // Nine vertices, the same count as the vertex list the first test expects for two.x.
            Assert.Equal(9, ((ModelInformation)model.Tag).Vertices.Count);
            // The game's own content build must keep the model (a scene that uses it loads from there).
            Assert.True(EditorGlobals.ContainsContentItem(@"Models\Imported.x"));
        }

        [Fact]
        public void MaterialThatIsNotBasicFailsTheBuild()
        {
            ContentBuilder builder = new ContentBuilder();
            builder.Add(Path.Combine(data, "Models", "effect.x"), "effect", null, "EngineModelProcessor");

            // The message is matched as a substring, so other build output around it does not
            // matter; the rejected material type is named in full.
            Assert.Contains("MaterialProcessor only supports BasicMaterialContent, but input mesh uses "
                + "Microsoft.Xna.Framework.Content.Pipeline.Graphics.EffectMaterialContent.", builder.Build(""));
        }
    }
}
