/*
 * Runs the editor's splash screen, content build, scene commands, camera switch and asset import
 * and removal against a fresh copy of the sample game for each test. The constructor copies every
 * file under stubs/SampleGame into a new temp folder and records the paths of the game project,
 * the content project and the Scenes folder. Dispose unloads every MSBuild project and clears
 * Mouse.WindowHandle. Editor members are reached by name through Call, Get and Set, and
 * TestSupport.BareEditor builds an editor from name and value pairs. Any modal dialog a command
 * opens is answered by Answering's timer, so the command can return on the test thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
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
    /// Issue 9, jobs 1, 2, 3, 4 and 7 (splash, opening a project, scene files, importing and removing
    /// assets, cameras) through the first commit's own code, on a copy of stubs/SampleGame. Modal
    /// dialogs are answered by a timer.
    /// </summary>
    [Collection("Alone")]
    public class ProjectJobTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own temp folder and its
        /// own copy of the sample.
        /// </summary>
        private readonly string games = TestSupport.NewTempFolder();
        private readonly string game, content, scenes;

        public ProjectJobTests()
        {
            TestSupport.UseMSBuildBesideTests();
            string sample = Path.Combine(TestSupport.Repository(), "stubs", "SampleGame");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Substring(sample.Length + 1) drops the sample path and its separator and keeps
                // the relative path, so sample/Content/a.x becomes games/SampleGame/Content/a.x.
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
            // Projects loaded through MSBuild's global collection would otherwise stay loaded
            // after the test's temp copy is no longer used.
            ProjectCollection.GlobalProjectCollection.UnloadAllProjects();
            Mouse.WindowHandle = IntPtr.Zero;
        }

        /// <summary>Runs call while a timer hands every modal dialog it opens to answer.</summary>
        private static void Answering(Action<Form> answer, Action call)
        {
            // A Windows Forms timer ticks only while its thread pumps messages, and a modal
            // dialog's own loop does that, so the answer runs on this thread while call is blocked
            // in the dialog.
            using (Timer timer = new Timer { Interval = 50 })
            {
                // The open forms are copied to a list first because closing a modal form by
                // setting DialogResult can change Application.OpenForms; every modal form open at
                // a tick gets the same answer.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(answer);
                timer.Start();
                // The timer is disposed when call returns, so dialogs opened later are not
                // answered.
                call();
            }
        }

        [Fact]
        public void SplashListsTheSampleWithItsScenesAndAddsAndRemovesSceneItems()
        {
            // Add Scene with no project listed asks for one.
            using (EditorSplash empty = new EditorSplash())
                Answering(f => f.DialogResult = DialogResult.OK, () => empty.Call("btnAddScene_Click", null, EventArgs.Empty));

            // The scene file is written before the splash lists scenes, so Level1 shows up in the
            // scene list.
            File.WriteAllText(Path.Combine(scenes, "Level1.scn"), "<Scene><Objects /></Scene>");
            using (EditorSplash splash = new EditorSplash())
            {
                splash.Get<Label>("lblDirectoryPath").Text = games;
                // The games folder goes into the path label before SetUpProjects runs, and the
                // projects are then listed from that folder.
                splash.Call("SetUpProjects");
                ListBox projects = splash.Get<ListBox>("lbProjects");
                ListBox sceneList = splash.Get<ListBox>("lbScenes");
                Assert.Equal(new[] { "SampleGame" }, projects.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(new[] { "Level1" }, sceneList.Items.Cast<object>().Select(i => i.ToString()));

                // The expected include is quoted and relative to the content folder, so it matches
                // only the Include attribute's value and not some other mention of the file.
                string level2 = Path.Combine(scenes, "Level2.scn"), include = "\"" + Path.Combine("Scenes", "Level2.scn") + "\"";
                // Level2.scn is never written; only the content project file changes, and removal
                // must take the entry out again.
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
            // TryBuildContent is called on the type and asks a question before building; Yes lets
            // the build run, and the returned folder holds a Content subfolder.
            Answering(f => f.DialogResult = DialogResult.Yes,
                () => output = (string)typeof(Editor).Call("TryBuildContent", game, content, EditorGlobals.GetProject(game)));

            // Loading the box model from the returned folder shows the build wrote its output
            // there.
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
            // Level1 holds an object and a small terrain, so writing to the wrong file would
            // change its text, and Next would show box or a Terrain element.
            scene.HeightMap.CreateNewHeightMap(MapSize.Small);
            scene.Save(level1);
            // The saved text is kept so the end of the test can show that no command rewrote
            // Level1.
            string before = File.ReadAllText(level1);

            Gizmo gizmo = TestSupport.BareGizmo();
            using (UI.Editor form = new UI.Editor())
            {
                // changesMade is true, so New Scene first asks whether to save the current scene.
                Editor editor = TestSupport.BareEditor("editor", form, "scene", scene, "gizmo", gizmo, "scenePath", level1,
                    "undoActions", new StackList(50), "redoActions", new StackList(50), "changesMade", true);
                // The name dialog is filled with Next and confirmed, so the new scene is saved as
                // Next.scn.
                Action<Form> nameNext = f => { ((TextEntryForm)f).tbText.Text = "Next"; f.DialogResult = DialogResult.OK; };

                // Cancel in the save prompt keeps the scene.
                Answering(f => { if (f is TextEntryForm) nameNext(f); else f.DialogResult = DialogResult.Cancel; },
                    () => editor.Call("tsNewScene_Click", null, EventArgs.Empty));
                Assert.True(scene.Contains("box"));
                Assert.False(File.Exists(Path.Combine(scenes, "Next.scn")));

                editor.Set("changesMade", false);
                // With no pending changes, New Scene goes straight to naming, clears the scene and
                // leaves the terrain panel disabled.
                Answering(nameNext, () => editor.Call("tsNewScene_Click", null, EventArgs.Empty));
                Assert.False(form.pnlTerrain.Enabled);
                scene.Add("rock", new BaseObject("rock", null) { GroupPath = "Objects" });
                // Rock is added after the new scene exists, so the saved Next.scn should hold rock
                // but neither box nor a terrain.
                editor.Call("tsSaveScene_Click", null, EventArgs.Empty);

                // A cancelled Save As leaves the scene unsaved.
                form.Text = "Next*";
                // Both the asterisk in the title and the flag are set, so the test sees that a
                // cancelled Save As clears neither of them.
                editor.Set("changesMade", true);
                Answering(f => f.DialogResult = DialogResult.Cancel, () => editor.Call("tsSaveSceneAs_Click", null, EventArgs.Empty));
                Assert.True(editor.Get<bool>("changesMade"));
                Assert.Equal("Next*", form.Text);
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
            // EngineGlobals gets a graphics device built through reflection from a constructor
            // reached with TestSupport.Private, given only an 800 by 600 back buffer.
            EngineGlobals.Initialize(null, (GraphicsDevice)Activator.CreateInstance(typeof(GraphicsDevice), TestSupport.Private, null,
                new object[] { new PresentationParameters { BackBufferWidth = 800, BackBufferHeight = 600 } }, null));
            Camera firstPerson = new Camera(new Vector3(10, 20, 30), 10);
            // The direction (1, -0.5, -2) lies on no axis, so the comparison below tests all three
            // components of the view direction.
            firstPerson.ChangeDirection(new Vector3(1, -0.5f, -2));
            UI.Editor form = TestSupport.Bare<UI.Editor>();
            form.tsMaya = new ToolStripMenuItem();
            // The bare form gets the two camera menu items, with first person checked as the
            // current mode.
            form.tsFirstPerson = new ToolStripMenuItem { Checked = true };
            Editor editor = TestSupport.BareEditor("editor", form, "camera", firstPerson);

            bool mouseControls = Preferences.Default.MouseControls;
            editor.Call("tsMaya_Click", null, EventArgs.Empty);
            // tsMaya_Click may change the saved MouseControls preference, so the old value is put
            // back and saved.
            Preferences.Default.MouseControls = mouseControls;
            Preferences.Default.Save();

            ICamera maya = editor.Get<ICamera>("camera");
            Assert.IsType<MayaStyleCamera>(maya);
            // One update runs before the comparison; position must match within 1e-3 and forward
            // within 1e-4.
            maya.Update(0.016f);
            Assert.True(Vector3.Distance(firstPerson.Position, maya.Position) < 1e-3f, maya.Position.ToString());
            Assert.True(Vector3.Distance(firstPerson.Forward, maya.Forward) < 1e-4f, maya.Forward.ToString());

            // The editor's starting camera stays where it is put.
            MayaStyleCamera start = new MayaStyleCamera(new Vector3(256, 60, 256), 10);
            start.Update(0.016f);
            Assert.True(Vector3.Distance(new Vector3(256, 60, 256), start.Position) < 1e-3f, start.Position.ToString());
        }

        [Fact]
        public void FailedImportDeletesItsCopyAndGivesTheAssetTreeBack()
        {
            EditorGlobals.Initialize(content);
            string model = Path.Combine(TestSupport.Repository(), "tests", "Data", "Pipeline", "Models", "effect.x");
            using (UI.Editor form = new UI.Editor())
            using (LoadingForm loading = new LoadingForm())
            {
                // Reading Handle creates the window on this thread, which makes this thread the
                // owner of the form's controls.
                IntPtr handle = form.Handle;
                // The asset tree starts disabled, as it would be during an import, and must come
                // back enabled.
                form.tvAssets.Enabled = false;
                Editor editor = TestSupport.BareEditor("editor", form, "loadingForm", loading, "baseImportPath", "Models", "contentBuilder", new ContentBuilder());

                // The work runs on a worker thread and its end on this one, which owns the controls, as the editor's BackgroundWorker runs them.
                DoWorkEventArgs work = new DoWorkEventArgs(new[] { new List<string> { "effect" }, new List<string> { model } });
                Task worker = Task.Run(() => editor.Call("backgroundWorker_DoWork", null, work));
                // With this static check on, touching a control from the worker thread throws, so
                // DoWork fails if it updates the UI directly.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    Stopwatch time = Stopwatch.StartNew();
                    Answering(f => f.DialogResult = DialogResult.OK, () =>
                    {
                        // Pumping messages lets calls marshalled to this thread and any dialog
                        // run; error dialogs are closed with OK, and the wait stops after one
                        // minute.
                        while (!worker.IsCompleted && time.Elapsed < TimeSpan.FromMinutes(1))
                            Application.DoEvents();
                    });
                }
                finally
                {
                    // The check is turned off again even if the wait throws, because the setting
                    // is static and other tests share it.
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
                // Wait rethrows any exception from DoWork, a cross-thread one included, wrapped in
                // an AggregateException.
                worker.Wait();
                // The completed handler gets DoWork's result, no error and not cancelled, the same
                // arguments a BackgroundWorker would pass.
                editor.Call("backgroundWorker_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(work.Result, null, false));

                // The copy of effect.x under the content Models folder must have been deleted
                // after the failed build.
                Assert.False(File.Exists(Path.Combine(EditorGlobals.ContentPath, "Models", "effect.x")));
                Assert.True(form.tvAssets.Enabled);
            }
        }

        [Fact]
        public void RemovingAFolderKeepsAnAssetWhoseSourceFileIsMissing()
        {
            EditorGlobals.Initialize(content);
            MultiSelectTreeview assets = new MultiSelectTreeview();
            TreeNode folder = assets.Nodes.Add("Models" + Path.DirectorySeparatorChar, "Models");
            TreeNode lost = folder.Nodes.Add(Path.Combine("Models", "lost"), "lost");
            // The child's Tag is set to its key, the relative path Models/lost, as an asset node's
            // would be.
            lost.Tag = lost.Name;

            // RemoveAsset runs on a task with a 30-second limit, so a hang, such as a dialog left
            // waiting for an answer, fails the test instead of blocking it.
            Task remove = Task.Run(() => TestSupport.BareEditor().Call("RemoveAsset", folder));
            Assert.True(remove.Wait(TimeSpan.FromSeconds(30)), "RemoveAsset did not return");
            // The lost asset must stay under its folder, the folder must stay in the tree and the
            // Models directory must stay on disk.
            Assert.Same(folder, lost.Parent);
            Assert.Same(assets, folder.TreeView);
            Assert.True(Directory.Exists(Path.Combine(EditorGlobals.ContentPath, "Models")));
        }
    }
}
