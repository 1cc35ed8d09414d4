using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Build.Evaluation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SceneEngine;
using SceneEditor.UI;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>Tests that set EngineGlobals, EditorGlobals and MSBuild's project collection together run alone.</summary>
    [CollectionDefinition("Alone", DisableParallelization = true)]
    public class AloneCollection
    {
    }

    /// <summary>
    /// Issue 9, jobs 1, 2, 3 and 7 (splash, opening a project, scene files, cameras) through the first
    /// commit's own code, on a copy of stubs/SampleGame. Modal dialogs are answered by a timer.
    /// </summary>
    [Collection("Alone")]
    public class ProjectJobTests : IDisposable
    {
        private readonly string games = TestSupport.NewTempFolder();
        private readonly string game, content, scenes;

        public ProjectJobTests()
        {
            TestSupport.UseMSBuildBesideTests();
            string sample = Path.Combine(TestSupport.Repository(), "stubs", "SampleGame");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(games, "SampleGame", file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            game = Path.Combine(games, "SampleGame", "SampleGame.csproj");
            content = Path.Combine(games, "SampleGame", "SampleGameContent", "SampleGameContent.contentproj");
            scenes = Path.Combine(games, "SampleGame", "SampleGameContent", "Scenes");
        }

        public void Dispose()
        {
            ProjectCollection.GlobalProjectCollection.UnloadAllProjects();
            Mouse.WindowHandle = IntPtr.Zero;
        }

        /// <summary>Runs call while a timer hands every modal dialog it opens to answer.</summary>
        private static void Answering(Action<Form> answer, Action call)
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(answer);
                timer.Start();
                call();
            }
        }

        [Fact]
        public void SplashListsTheSampleWithItsScenesAndAddsAndRemovesSceneItems()
        {
            File.WriteAllText(Path.Combine(scenes, "Level1.scn"), "<Scene><Objects /></Scene>");
            using (EditorSplash splash = new EditorSplash())
            {
                splash.Get<Label>("lblDirectoryPath").Text = games;
                splash.Call("SetUpProjects");
                ListBox projects = splash.Get<ListBox>("lbProjects");
                ListBox sceneList = splash.Get<ListBox>("lbScenes");
                Assert.Equal(new[] { "SampleGame" }, projects.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(new[] { "Level1" }, sceneList.Items.Cast<object>().Select(i => i.ToString()));

                string level2 = Path.Combine(scenes, "Level2.scn"), include = "\"" + Path.Combine("Scenes", "Level2.scn") + "\"";
                splash.AddSceneToContentProject(level2, content);
                Assert.Contains(include, File.ReadAllText(content));
                Assert.Contains("<Processor>EngineSceneProcessor</Processor>", File.ReadAllText(content));
                splash.RemoveSceneFromContentProject(level2, content);
                Assert.DoesNotContain(include, File.ReadAllText(content));
            }
        }

        [Fact]
        public void YesToTheBuildQuestionBuildsTheSampleContentIntoItsOutDir()
        {
            string output = null;
            Answering(f => f.DialogResult = DialogResult.Yes,
                () => output = (string)typeof(Editor).Call("TryBuildContent", game, content, EditorGlobals.GetProject(game)));

            Model box = new ContentManager(new GameServiceContainer(), Path.Combine(output, "Content")).Load<Model>(@"Models\box");
            Assert.NotEmpty(((ModelInformation)box.Tag).Vertices);
        }

        [Fact]
        public void NewSceneIsEmptyAndSaveThenWritesItsOwnFile()
        {
            EditorGlobals.Initialize(content);
            string level1 = Path.Combine(scenes, "Level1.scn");
            Scene scene = new Scene();
            scene.Add("box", new BaseObject("box", null) { GroupPath = "Objects" });
            scene.HeightMap = new HeightMap(10f);
            scene.HeightMap.CreateNewHeightMap(MapSize.Small);
            scene.Save(level1);
            string before = File.ReadAllText(level1);

            Gizmo gizmo = TestSupport.BareGizmo();
            using (UI.Editor form = new UI.Editor())
            {
                Editor editor = TestSupport.BareEditor("editor", form, "scene", scene, "gizmo", gizmo, "scenePath", level1,
                    "undoActions", new StackList(50), "redoActions", new StackList(50));
                Answering(f => { ((TextEntryForm)f).tbText.Text = "Next"; f.DialogResult = DialogResult.OK; },
                    () => editor.Call("tsNewScene_Click", null, EventArgs.Empty));
                Assert.False(form.pnlTerrain.Enabled);
                scene.Add("rock", new BaseObject("rock", null) { GroupPath = "Objects" });
                editor.Call("tsSaveScene_Click", null, EventArgs.Empty);
            }

            Assert.Equal(before, File.ReadAllText(level1));
            string next = File.ReadAllText(Path.Combine(scenes, "Next.scn"));
            Assert.Contains("<Name>rock</Name>", next);
            Assert.DoesNotContain("<Name>box</Name>", next);
            Assert.DoesNotContain("<Terrain", next);
        }

        [Fact]
        public void SwitchingFromFirstPersonToMayaKeepsTheView()
        {
            EngineGlobals.Initialize(null, (GraphicsDevice)Activator.CreateInstance(typeof(GraphicsDevice), TestSupport.Private, null,
                new object[] { new PresentationParameters { BackBufferWidth = 800, BackBufferHeight = 600 } }, null));
            Camera firstPerson = new Camera(new Vector3(10, 20, 30), 10);
            firstPerson.ChangeDirection(new Vector3(1, -0.5f, -2));
            UI.Editor form = TestSupport.Bare<UI.Editor>();
            form.tsMaya = new ToolStripMenuItem();
            form.tsFirstPerson = new ToolStripMenuItem { Checked = true };
            Editor editor = TestSupport.BareEditor("editor", form, "camera", firstPerson);

            bool mouseControls = Preferences.Default.MouseControls;
            editor.Call("tsMaya_Click", null, EventArgs.Empty);
            Preferences.Default.MouseControls = mouseControls;
            Preferences.Default.Save();

            ICamera maya = editor.Get<ICamera>("camera");
            Assert.IsType<MayaStyleCamera>(maya);
            maya.Update(0.016f);
            Assert.True(Vector3.Distance(firstPerson.Position, maya.Position) < 1e-3f, maya.Position.ToString());
            Assert.True(Vector3.Distance(firstPerson.Forward, maya.Forward) < 1e-4f, maya.Forward.ToString());
        }
    }
}
