/*
 * Checks that EditorGlobals records added and removed content items in a content project written
 * to a temporary folder.
 */
using System.IO;
using Microsoft.Build.Evaluation;
using Xunit;

namespace SceneEditor.Tests
{
    [Collection("ContentBuild")]
    public class EditorGlobalsTests
    {
        [Fact]
        public void ContentItemsAddedAndRemovedAreSavedToTheContentProject()
        {
            TestSupport.UseMSBuildBesideTests();
            string file = Path.Combine(TestSupport.NewTempFolder(), "Content.contentproj");
            // The project starts with one Compile item, Models\box.x, which the test then removes.
            File.WriteAllText(file, "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" +
                "<ItemGroup><Compile Include=\"Models\\box.x\"><Name>box</Name></Compile></ItemGroup></Project>");
            EditorGlobals.Initialize(file);

            EditorGlobals.AddContentItem("grass.png", "Terrain\\grass.png", null, null);
            // The removal takes the path without its extension and the extension separately, and
            // Path.Combine joins the path with the platform's separator.
            EditorGlobals.RemoveContentItem(Path.Combine("Models", "box"), ".x");
            ProjectCollection.GlobalProjectCollection.UnloadProject(EditorGlobals.GetProject(file));

            Assert.True(EditorGlobals.ContainsContentItem("Terrain\\grass.png"));
            Assert.False(EditorGlobals.ContainsContentItem("Models\\box.x"));
        }
    }
}
