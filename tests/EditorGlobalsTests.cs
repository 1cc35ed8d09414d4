using System;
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
            // In the test host MSBuild cannot find its toolset from the process, only from MSBuild.exe beside the tests.
            Environment.SetEnvironmentVariable("MSBUILD_EXE_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MSBuild.exe"));
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Content.contentproj");
            File.WriteAllText(file, "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" +
                "<ItemGroup><Compile Include=\"Models\\box.x\"><Name>box</Name></Compile></ItemGroup></Project>");
            EditorGlobals.Initialize(file);

            EditorGlobals.AddContentItem("grass.png", "Terrain\\grass.png", null, null);
            EditorGlobals.RemoveContentItem(Path.Combine("Models", "box"), ".x");
            ProjectCollection.GlobalProjectCollection.UnloadProject(EditorGlobals.GetProject(file));

            Assert.True(EditorGlobals.ContainsContentItem("Terrain\\grass.png"));
            Assert.False(EditorGlobals.ContainsContentItem("Models\\box.x"));
        }
    }
}
