/*
 * Hosts a scene editor inside a WinForms window, driven as an XNA drawable component. Initialize
 * shows a splash dialog, optionally builds the game's content project through MSBuild, creates the
 * content managers, camera, grid and scene, then wires every form control to a handler here. Each
 * frame, Update reads input only while the viewport has focus, moves the camera and gizmo, turns
 * finished gizmo drags into undo actions and routes the mouse to box selection, click placement or
 * terrain brushing; Draw renders into the viewport control's handle. The names in gizmo.Transforms
 * are the selection; SelectionChanged mirrors them into the object tree and property grid. Edits
 * are pushed onto undoActions, undo and redo move actions between the two stacks and patch the
 * tree, and three dirty flags decide which save prompts appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SceneEditor.UI;
using SceneEditor.Properties;
using SceneEngine;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Content;
using Microsoft.Build.Execution;
using Microsoft.Build.Evaluation;
using Microsoft.Build.Framework;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using ButtonState = Microsoft.Xna.Framework.Input.ButtonState;

namespace SceneEditor
{
    /// <summary>
    /// Registered with the game as a component, so the game loop calls Update and Draw each frame;
    /// every form event handler below also runs on the same UI thread, except
    /// backgroundWorker_DoWork.
    /// </summary>
    public class Editor : DrawableGameComponent
    {
        #region Fields
        /// <summary>
        /// Source of the values used by the random scale and random rotation buttons.
        /// </summary>
        Random random = new Random();

        /// <summary>
        /// The main editor window; nearly every handler reads its controls. It stays null when the
        /// splash dialog is cancelled.
        /// </summary>
        SceneEditor.UI.Editor editor;
        /// <summary>
        /// Kept after start-up so tsSwitchProject_Click can show the same dialog again and
        /// InitializeEditor can reread its paths.
        /// </summary>
        EditorSplash splash;
        /// <summary>
        /// Created the first time the options dialog is opened and reused after that.
        /// </summary>
        PreferencesForm preferences;

        /// <summary>
        /// Overwritten from the options dialog; the grid itself is rebuilt from the values passed
        /// to InitializeGrid.
        /// </summary>
        int gridLines = 50;
        /// <summary>
        /// Also used to snap objects placed in front of the camera, after truncation to an integer.
        /// </summary>
        float gridSpacing = 100.0f;

        /// <summary>
        /// Either a MayaStyleCamera or a first-person Camera; each replacement is also assigned to
        /// EngineGlobals.Camera so the engine sees the same instance.
        /// </summary>
        ICamera camera;
        /// <summary>
        /// Compiles imported models; its OutputDirectory is the root of EditorGlobals.BuiltContent
        /// and the folder ModelManager reloads after an import.
        /// </summary>
        ContentBuilder contentBuilder;
        ModelManager modelManager;

        /// <summary>
        /// File that Save writes to; when null or empty, Save falls through to Save As.
        /// </summary>
        string scenePath;
        Scene scene;

        /// <summary>
        /// Set by scene edits and by every undo or redo stack change; drives the close and switch
        /// prompts.
        /// </summary>
        bool changesMade = false;
        /// <summary>
        /// Set while the height map has unsaved edits; cleared only after SaveHeightmap writes the
        /// PNG.
        /// </summary>
        bool terrainChangesMade = false;
        /// <summary>
        /// Set while the color map has unsaved paint; cleared by SaveColorMap or by loading another
        /// color map.
        /// </summary>
        bool colorMapChangesMade = false;

        // Editor variables
        Gizmo gizmo;
        /// <summary>
        /// Holds the grid lines built by InitializeGrid and drawn by DrawGrid.
        /// </summary>
        LineRenderer lineRenderer;

        /// <summary>
        /// Read once per Update; compared with prevMouseState to find press and release edges.
        /// </summary>
        MouseState mouseState;
        /// <summary>
        /// Stored at the end of Update so the next frame can detect button transitions.
        /// </summary>
        MouseState prevMouseState;
        KeyboardState keyboardState;
        /// <summary>
        /// Previous keyboard state; a key counts as released when it is up now and was down here.
        /// </summary>
        KeyboardState prevKeyState;

        /// <summary>
        /// Ray under the mouse for the current frame, used by EditTerrain to hit the quad tree.
        /// </summary>
        Ray mouseRay;

        /// <summary>
        /// Texture used for the 2x1 pixel dashes of the selection box outline.
        /// </summary>
        Texture2D dottedLine;
        /// <summary>
        /// Texture stretched to fill the selection box with a translucent tint.
        /// </summary>
        Texture2D alphaRectangle;
        /// <summary>
        /// Viewport pixel rectangle of the box drag; (-1, -1, 0, 0) means no box, and Width or
        /// Height turn negative when dragging left or up.
        /// </summary>
        Rectangle selectionBox;
       
        /// <summary>
        /// When true, the next short click in the viewport places the asset selected in the assets
        /// tree instead of selecting objects.
        /// </summary>
        bool placingObjects;
        /// <summary>
        /// Passed to gizmo.Update while a box drag is in progress.
        /// </summary>
        bool selectingObjects;

        /// <summary>
        /// Per selected object, the value of the property being edited, captured before the edit so
        /// EditPropertyAction can restore it; null when no property row is selected.
        /// </summary>
        object[] oldValues;

        /// <summary>
        /// True from the first frame of a flatten stroke until the button is released, so the
        /// flatten height is sampled once per stroke.
        /// </summary>
        bool flatteningTerrain;
        LoadingForm loadingForm;

        /// <summary>
        /// Frames drawn during the last full second, shown in the FPS label.
        /// </summary>
        int frameRate = 0;
        /// <summary>
        /// Incremented in Draw and moved into frameRate once a second by Update.
        /// </summary>
        int frameCounter = 0;
        /// <summary>
        /// Accumulated Update time; rolls over every second.
        /// </summary>
        TimeSpan elapsedTime = TimeSpan.Zero;
        /// <summary>
        /// Undo history; its Changed event marks the scene dirty and may clear the redo stack.
        /// </summary>
        StackList undoActions = new StackList(50);
        /// <summary>
        /// Redo history; filled by btnUndo_Click and drained by btnRedo_Click.
        /// </summary>
        StackList redoActions = new StackList(50);
        /// <summary>
        /// Applied only around the second ShapeRenderer pass in Draw.
        /// </summary>
        DepthStencilState LessThanDepthState = new DepthStencilState() { DepthBufferFunction = CompareFunction.Less };
        /// <summary>
        /// Cached once; Draw compares the device state against this instance by reference to tell
        /// whether wireframe is active.
        /// </summary>
        RasterizerState WireFrameState = new RasterizerState() { FillMode = FillMode.WireFrame };

        /// <summary>
        /// Folder under the content path that an import copies into; set on the UI thread before
        /// the worker starts and read by backgroundWorker_DoWork.
        /// </summary>
        string baseImportPath = "Models";
        #endregion

        #region Constructors

        /// <summary>
        /// Input the game into the game editor to provide it's services
        /// </summary>
        /// <param name="game"></param>
        public Editor(Microsoft.Xna.Framework.Game game)
            : base(game)
        {
            // Keeps the system cursor visible over the viewport, which box selection and placement
            // rely on.
            Game.IsMouseVisible = true;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// It is from the initialize function that most of the editor
        /// is set up, views are created, the services are combined with
        /// the XNA framework and choosen project is opened
        /// </summary>
        public override void Initialize()
        {
            // Base initialization runs first so the graphics device is available to ShapeRenderer
            // and LinkToProject below.
            base.Initialize();

            splash = new EditorSplash();


            // Declining the splash dialog ends the game and stops this component's Update before
            // any editor state exists.
            if (splash.ShowDialog() != DialogResult.OK)
            {
                Game.Exit();
                Enabled = false;
                return;
            }

            // The form has to exist before SetUpEventHandlers, which subscribes to its controls,
            // and before InitializeEditor, which fills them.
            editor = new SceneEditor.UI.Editor();

            SetUpEventHandlers();

            // ShapeRenderer needs the device before the first Draw calls it.
            ShapeRenderer.Initialize(GraphicsDevice);
            editor.Show();
            InitializeEditor();
        }

        /// <summary>
        /// Setups the Editor with the default settings from the preferences form and set it to use the users content project
        /// </summary>
        private void InitializeEditor()
        {
            // All three paths come from the splash dialog; the same call is repeated when
            // switching projects.
            string contentPath = splash.ContentPath;

            string projectPath = splash.ProjectPath;
            string sceneToOpen = splash.ScenePath;

            // Must run before LoadContent, which loads editor textures through the EditorContent
            // manager created there.
            LinkToProject(projectPath, contentPath);
            
            // The saved preference picks the camera type; both start at (256, 60, 256) with the
            // saved speed.
            if (Preferences.Default.MouseControls)
            {
                camera = new MayaStyleCamera(new Vector3(256.0f, 60.0f, 256.0f), Preferences.Default.CameraSpeed);
            }
            else
            {
                camera = new Camera(new Vector3(256.0f, 60.0f, 256.0f), Preferences.Default.CameraSpeed);
            }
            

            // Published so engine code works with the same camera the editor moves.
            EngineGlobals.Camera = camera;

            // Capacity comes from the preference line count at start-up; InitializeGrid submits
            // two lines per grid index.
            lineRenderer = new LineRenderer((Preferences.Default.GridLineCount * 4));

            // Loads the model list and builds the assets tree before any scene is opened.
            LoadContent();
            // A fresh Scene is made even when a file is about to be loaded into it, so the
            // ObjectRenamed subscription always exists.
            CreateNewScene();
            // Set for new scenes too, so the first Save writes to the path chosen in the splash
            // dialog.
            scenePath = sceneToOpen;

            // Checking to see if the editor needs to open an existing scene
            if (!splash.NewScene)
            {
                splash.NewScene = false;
                // Loads into the Scene instance created above, so its event subscription is kept.
                scene.Load(sceneToOpen);

                if (scene.HeightMap != null)
                {
                    // Thumbnails and the terrain and color dirty flags follow the loaded height
                    // map only after these subscriptions.
                    scene.HeightMap.HeightMapChanged += HeightMap_TextureChanged;
                    scene.HeightMap.ColorMapChanged += HeightMap_ColorMapChanged;
                    // Enabling needs a height map, which is why the tab is disabled in the other
                    // branch.
                    UpdateTerrainTab(true);
                }
                else
                {
                    UpdateTerrainTab(false);
                }
            }

            // Window title shows the scene name; a trailing star is added later when the undo
            // stacks change.
            editor.Text = Path.GetFileNameWithoutExtension(sceneToOpen);

            // Create editor variables
            gizmo = new Gizmo();
            // Gizmo snapping and camera-placement snapping share one spacing value.
            gizmo.GridSpacing = gridSpacing = Preferences.Default.GridSpacing;
            // The (-1, -1) anchor marks that no selection drag is in progress.
            selectionBox = new Rectangle(-1, -1, 0, 0);
            // Builds the grid geometry once; DrawGrid only positions it.
            InitializeGrid(Preferences.Default.GridSpacing, Preferences.Default.GridLineCount, Preferences.Default.GridColor);

            // Tree is rebuilt from the loaded scene's objects after the scene is filled.
            SetUpObjectTree();
            // Frames every object in view; an empty scene leaves the camera where it was.
            ViewScene();

            // Update ignores input until the viewport has focus, so focus is moved there
            // explicitly.
            editor.Viewport.Focus();
        }

        /// <summary>
        /// Goes to the selected project and builds the content to a file
        /// </summary>
        /// <param name="projectPath"></param>
        /// <param name="contentPath"></param>
        private void LinkToProject(string projectPath, string contentPath)
        {
            // Loads the game project through MSBuild's evaluation API.
            Project mainProject = EditorGlobals.GetProject(projectPath);

            // Returns the game's output folder whether or not the build was run.
            string outputDirectory = TryBuildContent(projectPath, contentPath, mainProject);

            // ContentBuilder supplies the output folder for content compiled at edit time.
            contentBuilder = new ContentBuilder();

            // Sets EditorGlobals.ContentPath, which every import, terrain file and scene path
            // below is built from.
            EditorGlobals.Initialize(contentPath);
            // Models compiled by contentBuilder are loaded through this manager.
            EditorGlobals.BuiltContent = new ContentManager(Game.Services, contentBuilder.OutputDirectory);
            // The editor's own assets, such as the selection box textures, come from the Content
            // folder next to the editor.
            EditorGlobals.EditorContent = new ContentManager(Game.Services, Path.Combine(Directory.GetCurrentDirectory(), "Content"));
            
            // Built game content is expected under a Content folder inside the game's output
            // directory.
            string finalContentPath = Path.Combine(outputDirectory, "Content");
            // Engine globals need the service container and device before the engine content
            // manager is assigned.
            EngineGlobals.Initialize(Game.Services, GraphicsDevice);
            EngineGlobals.Content = new ContentManager(Game.Services, finalContentPath); 
        }

        /// <summary>
        /// This builds the content from a project that is being shown on the editor
        /// </summary>
        /// <param name="projectPath"></param>
        /// <param name="contentPath"></param>
        /// <param name="mainProject"></param>
        /// <returns></returns>
        private static string TryBuildContent(string projectPath, string contentPath, Project mainProject)
        {
            string projectOutput = mainProject.GetProperty("OutDir").EvaluatedValue;
            projectOutput = Path.Combine(Path.GetDirectoryName(projectPath), projectOutput);

            // Answering anything but Yes skips the build and simply returns the output folder.
            DialogResult result = MessageBoxHelper.ShowTryBuildContent();

            if (result == DialogResult.Yes)
            {
                // The build below blocks the UI thread, so the wait cursor is shown for its
                // duration.
                Cursor.Current = Cursors.WaitCursor;
                // Building scene content
                Project sceneProject = EditorGlobals.GetProject(contentPath);
                // A fresh instance lets the global properties below be set without changing the
                // evaluated project.
                ProjectInstance projectInstance = sceneProject.CreateProjectInstance();

                // These properties fix the XNA content pipeline to the Windows HiDef profile and a
                // Release build.
                projectInstance.SetProperty("XNAContentPipelineTargetPlatform", "Windows");
                projectInstance.SetProperty("XNAContentPipelineTargetProfile", "HiDef");
                projectInstance.SetProperty("XnaFrameworkVersion", "v4.0");
                projectInstance.SetProperty("Configuration", "Release");
                // Passes the game's output folder to the content build, which LinkToProject then
                // expects to hold the Content folder.
                projectInstance.SetProperty("ParentOutputDir", projectOutput);

                // Collects build errors through the MSBuild logger interface.
                ErrorLogger logger = new ErrorLogger();
                BuildParameters parameters = new BuildParameters(ProjectCollection.GlobalProjectCollection);
                parameters.Loggers = new ILogger[] { logger };

                // BeginBuild, PendBuildRequest, ExecuteAsync, a wait and EndBuild form one build
                // session; EndBuild has to run before another BeginBuild on the default build
                // manager.
                BuildManager.DefaultBuildManager.BeginBuild(parameters);

                // An empty target list builds the project's default targets.
                BuildRequestData data = new BuildRequestData(projectInstance, new string[] {  });
                BuildSubmission submission = BuildManager.DefaultBuildManager.PendBuildRequest(data);

                submission.ExecuteAsync(null, null);

                // Waits for the asynchronous submission, so the build is synchronous from the
                // caller's point of view.
                submission.WaitHandle.WaitOne();

                BuildManager.DefaultBuildManager.EndBuild();

                // A failed build only shows a generic message; the method still returns the output
                // folder and the editor continues.
                if (submission.BuildResult.OverallResult == BuildResultCode.Failure)
                {
                    string errors = string.Join("\n", logger.Errors.ToArray());
                    
                   
                    MessageBoxHelper.ShowErrorOccured();
                }
                Cursor.Current = Cursors.Arrow;
            }

            return projectOutput;
        }

        /// <summary>
        /// Initialize the editors grid
        /// </summary>
        /// <param name="gridSize"></param>
        /// <param name="lineCount"></param>
        /// <param name="color"></param>
        private void InitializeGrid(float gridSize, int lineCount, Color color)
        {
            // Clearing first lets the options dialog rebuild the grid with new spacing, count or
            // color.
            lineRenderer.Clear();

            // Each index adds one line running along Forward at an offset to the Left and one
            // running along Left at an offset Forward; with spacing 100 and 50 lines, both run
            // 4900 units, covering the negative X and negative Z quadrant before DrawGrid moves
            // it.
            for (int i = 0; i < lineCount; i++)
            {
                // Vector3.Left is (-1, 0, 0) and Vector3.Forward is (0, 0, -1), so index i = 3
                // with spacing 100 gives a line from (-300, 0, 0) to (-300, 0, -4900).
                lineRenderer.Submit(Vector3.Left
                   * gridSize * i, Vector3.Left * gridSize * i
                   + Vector3.Forward * (gridSize * (lineCount - 1)), color);

                // The crossing line: index 3 runs from (0, 0, -300) to (-4900, 0, -300).
                lineRenderer.Submit(Vector3.Forward
                   * gridSize * i, Vector3.Forward * gridSize * i
                   + Vector3.Left * (gridSize * (lineCount - 1)), color);
            }
        }

        /// <summary>
        /// Create a new scene to make the editor start with no objects
        /// </summary>
        private void CreateNewScene()
        {
            // Replaces the scene object; anything subscribed to the previous instance is not
            // carried over.
            scene = new Scene();
            // Keeps gizmo selection names and tree nodes in step when a property edit renames an
            // object.
            scene.ObjectRenamed += scene_ObjectRenamed;
            // A new scene has no height map, so the terrain controls are disabled and blanked.
            UpdateTerrainTab(false);
        }

        /// <summary>
        /// Prompt to save before the editor moves to a new scene
        /// </summary>
        /// <returns></returns>
        private bool PromptSaveChanges()
        {
            // Returns true when the caller must stop because some prompt was answered Cancel;
            // false means continue, whether or not anything was saved.
            DialogResult result = DialogResult.No;
            DialogResult heightresult = DialogResult.No;
            DialogResult colorMapResult = DialogResult.No;
            if (changesMade)
            {
                // Yes saves through tsSaveScene_Click, which itself may ask about terrain and
                // color changes and clear those flags.
                result = MessageBox.Show("Do you want to save the changes to the current scene", "Scene Editor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    tsSaveScene_Click(null, null);
                }
            }

            // heightresult is still No here, so this block always runs after the scene prompt.
            if (heightresult == DialogResult.No)
            {
                // Only asked when the flag is still set; a Yes answer inside tsSaveScene_Click
                // already cleared it, so the question does not repeat.
                if (terrainChangesMade)
                {
                    heightresult = MessageBoxHelper.ShowSaveTerrainChanges();
                }
                if (colorMapChangesMade)
                {
                    colorMapResult = MessageBoxHelper.ShowSaveColorMapChanges();
                }

                // The height map is saved before the color map when both answers are Yes.
                if (heightresult == DialogResult.Yes)
                {
                    SaveHeightmap(null, null);
                }
                if (colorMapResult == DialogResult.Yes)
                {
                    SaveColorMap(null, null);
                }
            }
            // A Cancel answer on any of the three prompts means the caller should stop.
            if (result != DialogResult.Cancel && heightresult != DialogResult.Cancel && colorMapResult != DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set up every event that the editor needs to handle
        /// </summary>
        private void SetUpEventHandlers()
        {
            // Closing the window destroys its handle, which ends the game loop.
            editor.HandleDestroyed += HandleDestroyed;
            // Gives the form a chance to cancel closing when there are unsaved changes.
            editor.FormClosing += editor_FormClosing;

            // Menu Bar
            editor.tsNewLevel.Click += tsNewScene_Click;
            // Menu items and toolbar buttons share the same handlers, so both paths behave
            // identically.
            editor.tsSaveLevel.Click += tsSaveScene_Click;
            editor.tsSaveLevelAs.Click += tsSaveSceneAs_Click;
            editor.tsOpenLevel.Click += tsOpenScene_Click;

            editor.newToolStripButton.Click += tsNewScene_Click;
            editor.openToolStripButton.Click += tsOpenScene_Click;
            editor.saveToolStripButton.Click += tsSaveScene_Click;

            // Double-clicking an asset either adds it at once or arms click placement, depending
            // on the placement combo box.
            editor.tvAssets.MouseDoubleClick += tvAssets_AddObject;
            // Resizing the viewport resets the back buffer to the new size.
            editor.Viewport.SizeChanged += Viewport_SizeChanged;

            editor.btnRemove.Click += btnRemoveObject_Click;
            editor.btnRemoveAsset.Click += btnRemoveAsset_Click;

            // Tree clicks and key releases both rebuild the gizmo selection from the tree.
            editor.tvObjects.NodeMouseClick += tvObjects_SelectObject;
            editor.tvObjects.KeyUp += tvObjects_KeyUp;

            editor.btnAddObjectGroup.Click += btnAddObjectGroup_Click;
            // Drag-and-drop in the object tree changes objects' group paths.
            editor.tvObjects.NodeMoved += tvObjects_NodesMoved;

            editor.btnAddAsset.Click += btnAddAsset_Click;

            editor.btnSnapToGrid.Click += btnSnapToGrid_Click;
            editor.btnViewSelected.Click += btnCenterCamera_Click;

            editor.btnTranslate.Click += btnTranslate_Click;
            editor.btnRotate.Click += btnRotate_Click;

            editor.tsViewSelected.Click += btnCenterCamera_Click;

            // Buttons and menu items for undo and redo share handlers that check the button's
            // enabled state first.
            editor.btnUndo.Click += btnUndo_Click;
            editor.undoToolStripMenuItem.Click += btnUndo_Click;

            editor.btnRedo.Click += btnRedo_Click;
            editor.redoToolStripMenuItem.Click += btnRedo_Click;

            editor.cbOrientation.SelectedIndexChanged += cbOrientation_SelectedIndexChanged;
            editor.cbRotationMode.SelectedIndexChanged += cbRotationMode_SelectedIndexChanged;
            editor.cbOrigin.SelectedIndexChanged += cbOrigin_SelectedIndexChanged;

            editor.tsDuplicate.Click += tsDuplicateObjects_Click;

            // Any change to either stack marks the scene dirty and puts a star in the window
            // title.
            redoActions.Changed += redoActions_Changed;
            undoActions.Changed += undoActions_Changed;

            // Old property values are captured when the grid selection changes so an edit can be
            // undone.
            editor.propertyGrid.SelectedGridItemChanged += propertyGrid_SelectedGridItemChanged;
            // Mono's grid selects its first row again on Refresh without raising the event above.
            editor.propertyGrid.SelectedObjectsChanged += (s, e) => SetOldValues();
            // Each completed grid edit becomes an EditPropertyAction.
            editor.propertyGrid.PropertyValueChanged += propertyGrid_PropertyValueChanged;

            editor.tsSwitchProject.Click += tsSwitchProject_Click;

            editor.tsSelectAll.Click += tsSelectAll_Click;

            editor.tsOptions.Click += tsOptions_Click;

            editor.tsFirstPerson.Click += tsFirstPerson_Click;
            editor.tsMaya.Click += tsMaya_Click;
            editor.btnCameras.ButtonClick += btnCameras_ButtonClick;

            editor.btnHideScene.Click += btnHideScene_Click;
            editor.btnHideModels.Click += btnHideModels_Click;
            editor.btnHideProperties.Click += btnHideProperties_Click;

            // Clicking a tab header expands the tool panel if it was collapsed.
            editor.toolControl.MouseClick += toolControl_MouseClick;

            editor.tsSolid.Click += tsSolid_Click;
            editor.tsWire.Click += tsWire_Click;

            editor.btnScale.Click += btnScale_Click;

            editor.tsSnapToGrid.Click += btnSnapToGrid_Click;

            editor.tsTranslateTool.Click += btnTranslate_Click;
            editor.tsRotateTool.Click += btnRotate_Click;
            editor.tsScaleTool.Click += btnScale_Click;

            // Terrain
            editor.tbCursorSize.ValueChanged += tbCursorSize_ValueChanged;
            editor.tbCursorStrength.ValueChanged += tbCursorStrength_ValueChanged;

            editor.generateColourMapToolStripMenuItem.Click += generateColourMapToolStripMenuItem_Click;
            editor.smoothHeightMapToolStripMenuItem.Click += smoothHeightMapToolStripMenuItem_Click;

            editor.randomToolStripMenuItem.Click += randomToolStripMenuItem_Click;
            editor.randomToolStripMenuItem1.Click += randomToolStripMenuItem1_Click;
            editor.perlinToolStripMenuItem.Click += perlinToolStripMenuItem_Click;
            editor.perlinToolStripMenuItem1.Click += perlinToolStripMenuItem1_Click;

            // Entering the Terrain tab empties the object selection.
            editor.toolControl.SelectedIndexChanged += toolControl_SelectedIndexChanged;

            editor.tbMaxHeight.ValueChanged += tbMaxHeight_ValueChanged;
            editor.btnSaveHeightmap.Click += SaveHeightmap;
            editor.btnSaveColorMap.Click += SaveColorMap;
            editor.pbHeightMap.Click += LoadHeightMap;
            editor.pbColorMap.Click += LoadColorMap;

            editor.btnCreateSmallTerrain.Click += btnCreateSmallTerrain_Click;
            editor.btnCreateMediumTerrain.Click += btnCreateMediumTerrain_Click;
            editor.btnCreateLargeTerrain.Click += btnCreateLargeTerrain_Click;

            editor.btnClearHeightMap.Click += btnClearHeightMap_Click;

            // Starts painting with the first terrain texture layer.
            editor.tbTerrainTexture.SelectedIndex = 0;
            editor.tvAssets.AfterSelect += tvAssets_NodeMouseClick;
            editor.tvAssets.MouseUp += tvAssets_MouseUp;

            // Textures
            editor.pbTerrainTexture1.MouseClick += pbTerrainTexture1_MouseClick;
            editor.pbTerrainTexture2.MouseClick += pbTerrainTexture2_MouseClick;
            editor.pbTerrainTexture3.MouseClick += pbTerrainTexture3_MouseClick;
            editor.pbTerrainTexture4.MouseClick += pbTerrainTexture4_MouseClick;

            // Texture Scaling
            editor.tbTerrainTexture1.ValueChanged += tbTerrainTexture1_ValueChanged;
            editor.tbTerrainTexture2.ValueChanged += tbTerrainTexture2_ValueChanged;
            editor.tbTerrainTexture3.ValueChanged += tbTerrainTexture3_ValueChanged;
            editor.tbTerrainTexture4.ValueChanged += tbTerrainTexture4_ValueChanged;

            editor.btnRandomScale.Click += btnRandomScale_Click;
            editor.btnRandomRotation.Click += btnRandomRotations_Click;

            editor.tbMaxHeight.ValueChanged += tbMaxHeight_ValueChanged;

            // Changing the MouseControls preference swaps the camera type.
            Preferences.Default.PropertyChanged += Default_PropertyChanged;

            // XNA mouse coordinates are reported relative to the viewport control, so (0, 0) is
            // its top-left corner.
            Mouse.WindowHandle = editor.ViewportHandle;
        }
        #endregion

        #region Selection

        /// <summary>
        /// Rebuilds the tree highlight and property grid from gizmo.Transforms, the single source
        /// of the selection. Both property grid fields are nulled first so the previous selection
        /// is dropped; one object goes to SelectedObject, several to SelectedObjects, and an empty
        /// selection leaves the grid blank.
        /// </summary>
        private void SelectionChanged()
        {
            editor.tvObjects.ClearSelectedNodes();

            for (int i = 0; i < gizmo.Transforms.Count; i++)
            {
                BaseObject baseObject = scene.GetBaseObject(gizmo.Transforms.Objects[i]);
                // Nodes are found by the object's group path and name, so the tree must already
                // contain the object.
                TreeNode node = editor.tvObjects.GetNodeFromGroupPath(baseObject.GroupPath, baseObject.Name);
                editor.tvObjects.ToggleNode(node, true);
                // Expands parent groups and scrolls so every selected object is visible.
                node.EnsureVisible();
            }

            editor.propertyGrid.SelectedObject = null;
            editor.propertyGrid.SelectedObjects = null;

            if (gizmo.Transforms.Count == 1)
            {
                editor.propertyGrid.SelectedObject = scene.GetBaseObject(gizmo.Transforms.Objects[0]);
            }
            else if (gizmo.Transforms.Count > 1)
            {
                object[] objects = new object[gizmo.Transforms.Count];

                for (var i = 0; i < gizmo.Transforms.Count; i++)
                    objects[i] = scene.GetBaseObject(gizmo.Transforms.Objects[i]);

                editor.propertyGrid.SelectedObjects = objects;
            }
            editor.propertyGrid.Refresh();
        }

        #endregion

        #region Object TreeView Event Handlers

        /// <summary>
        /// Applies the group paths that a drag in the object tree produced and records them for
        /// undo. Nodes without a scene object, which are groups, are left out, so the three lists
        /// stay parallel.
        /// </summary>
        private void tvObjects_NodesMoved(object sender, TreeNodeMovedEventArgs e)
        {
            // Three lists built in step; index i in each refers to the same object.
            List<string> oldPaths = new List<string>();
            List<string> newPaths = new List<string>();
            List<string> names = new List<string>();

            for (int i = 0; i < e.Nodes.Count; i++)
            {
                // Group nodes have no matching scene object and return null here.
                var baseObject = scene.GetBaseObject(e.Nodes[i].Text);

                if (baseObject != null)
                {
                    names.Add(e.Nodes[i].Text);
                    oldPaths.Add(baseObject.GroupPath);
                    newPaths.Add(e.NodePaths[i]);
                    // The object's group path is updated immediately; the undo action only stores
                    // old and new values.
                    baseObject.GroupPath = e.NodePaths[i];
                }
            }

            // An action is pushed even when only groups were dragged and the lists are empty.
            undoActions.Push(new MoveObjectGroupsAction(names, oldPaths, newPaths, editor.tvObjects));

            // BeginUpdate and EndUpdate suppress repaints while the whole tree is resorted.
            editor.tvObjects.BeginUpdate();
            editor.tvObjects.Sort();
            editor.tvObjects.EndUpdate();
        }

        private void tvObjects_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, so arrow-key navigation in the tree also moves the
            // selection.
            HandleNodeLeftClick();

            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                // Delete is routed through the remove button so both share one code path and one
                // undo action.
                editor.btnRemove.PerformClick();
            }
        }

        private void btnAddObjectGroup_Click(object sender, EventArgs e)
        {
            // The right-click handler stores the clicked node in the menu's Tag; nothing happens
            // if it did not.
            TreeNode node = editor.AddObjectGroupMenu.Tag as TreeNode;

            if (node == null)
            {
                return;
            }
         
            using (TextEntryForm form = new TextEntryForm())
            {
                form.Text = "Please select a name for the group.";
                form.lblText.Text = "Group Name:";

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Image index 0 marks a group node, 1 an object node, as set by
                    // AddObjectToTree.
                    if (node.ImageIndex == 0)
                    {
                        // Add a child name
                        node.Nodes.Insert(0, form.tbText.Text, form.tbText.Text, 0);
                        // The node was inserted with its name as key, so it can be fetched back by
                        // that name.
                        var newNode =  node.Nodes[form.tbText.Text];
                        var p = newNode.Parent;
                        // Walks up the parents, prefixing each name with a bar; under Objects >
                        // Trees a new group Pines gives "|Objects|Trees|Pines", and the leading
                        // bar is removed below to match GroupPath's format.
                        string path = ("|" + newNode.Name);
                        while (p != null)
                        {
                            path = "|" + p.Name + path;
                            p = p.Parent;
                        }
                        if (path[0] == '|')
                        {
                            path = path.Remove(0, 1);
                        }
                        // Only a group added under another group gets an undo action; the sibling
                        // case below records none.
                        undoActions.Push(new AddObjectGroupAction(path, editor.tvObjects));
                    }
                    else
                    {
                        // Add a sibling name
                        if (node.Parent != null)
                            node.Parent.Nodes.Insert(node.Index, form.tbText.Text, form.tbText.Text, 0);
                        
                    }

                    
                }
            }
        }

        /// <summary>
        /// Add the selected asset to the scene, either directly or by clicking in the viewport
        /// </summary>
        private void tvAssets_AddObject(object sender, MouseEventArgs e)
        {
            // Only leaf assets carry a model key in Tag; folders have a null Tag and are ignored.
            TreeNode node = editor.tvAssets.SelectedNode;

            if (node == null || node.Tag == null)
            {
                return;
            }

            // Clicked placement defers creation to HandleSingleClick, which uses the point hit by
            // the next click.
            if (editor.cbPlacement.Text == "Clicked")
            {
                placingObjects = true;
                editor.Viewport.Focus();
                return;
            }

            // Returns null when the user cancels, which aborts the add.
            string objectName = ChooseObjectName(string.Empty, true);
            if (objectName == null)
            {
                return;
            }

            // Tag holds the key into ModelManager.Models, a content-relative path without
            // extension.
            BaseObject newObject = new BaseObject(objectName, modelManager.Models[node.Tag as string]);
            newObject.ModelPath = node.Tag as string;
            // The bounding sphere radius is used to put the new object just far enough in front of
            // the camera.
            BoundingSphere sphere = BoundingSphere.CreateFromBoundingBox(newObject.Bounds);

            if (editor.cbPlacement.Text == "Origin")
            {
                newObject.Position = Vector3.Zero;
            }
            else if (editor.cbPlacement.Text == "Camera")
            {
                // Puts the object one radius ahead of the camera along its view direction.
                newObject.Position = camera.Position + camera.Forward * sphere.Radius;

                if (editor.btnSnapToGrid.Checked)
                {
                    // Integer division truncates toward zero; with spacing 100, (250, 60, -130)
                    // becomes (2, 0, -1) and then (200, 0, -100) after the multiply.
                    newObject.Position = new Vector3(
                        (int)newObject.Position.X / (int)gridSpacing,
                        (int)newObject.Position.Y / (int)gridSpacing,
                        (int)newObject.Position.Z / (int)gridSpacing);
                    newObject.Position *= gridSpacing;
                }
            }

            // Bounds are recomputed after the final position is set.
            newObject.SetUpBounds();
            scene.Add(objectName, newObject);

            // The action is recorded after the object is in the scene, so undo can remove it.
            undoActions.Push(new AddObjectAction(newObject));

            // Objects without a group path go under the Objects root.
            AddObjectToTree(objectName, "Objects");

            // The new object becomes the only selected object.
            gizmo.Transforms.Clear();
            gizmo.Transforms.Add(newObject.Name);
            editor.Viewport.Focus();
            SelectionChanged();
        }

        /// <summary>
        /// Remove the selected objects and groups from the scene
        /// </summary>
        private void btnRemoveObject_Click(object sender, EventArgs e)
        {
            // Nothing is removed and no action is recorded when the tree has no selection.
            if (editor.tvObjects.SelectedNodes.Count == 0)
            {
                return;
            }

            List<BaseObject> removedObjects = new List<BaseObject>();
            // Collects every object removed, including objects inside selected groups, into one
            // undo action.
            DeleteObjectNodes(editor.tvObjects.SelectedNodes, removedObjects);

            undoActions.Push(new RemoveObjectAction(removedObjects.ToArray()));

            editor.tvObjects.ClearSelectedNodes();
            // The gizmo is emptied because its objects may no longer exist.
            gizmo.Transforms.Clear();
        }

        private void DeleteObjectNodes(List<TreeNode> list, List<BaseObject> selectedObjects)
        {
            // Iterates backwards so removing a node does not shift the indices still to visit.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                DeleteObjectNode(list[i], selectedObjects);
            }
        }

        private void DeleteObjectNodes(TreeNodeCollection list, List<BaseObject> selectedObjects)
        {
            // Same backward walk over a node's children, whose collection shrinks as each child is
            // removed.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                DeleteObjectNode(list[i], selectedObjects);
            }
        }

        /// <summary>
        /// Groups are emptied recursively before being removed; object leaves are removed from both
        /// the scene and the tree; empty groups are simply removed.
        /// </summary>
        private void DeleteObjectNode(TreeNode node, List<BaseObject> selectedObjects)
        {
            if (node.Nodes.Count > 0)
            {
                DeleteObjectNodes(node.Nodes, selectedObjects);
            }
            else if (node.ImageIndex == 1)
            {
                // The object is recorded before scene.Remove so undo can add it back.
                selectedObjects.Add(scene.GetBaseObject(node.Text));
                scene.Remove(node.Text);
            }

            // Runs for every node, so a group goes after all of its children.
            node.Remove();
        }

        private void scene_ObjectRenamed(object sender, SceneEngine.RenamedEventArgs e)
        {
            // Only renames of selected objects are handled here; others leave the gizmo untouched
            // and return early.
            int index = gizmo.Transforms.Objects.IndexOf(e.PreviousName);

            if (index < 0)
            {
                return;
            }

            gizmo.Transforms.Objects[index] = e.NewName;

            // The object already has its new name, but the tree node still carries the old one, so
            // the lookup uses the group path with the previous name.
            TreeNode node = editor.tvObjects.GetNodeFromGroupPath(scene.GetBaseObject(e.NewName).GroupPath, e.PreviousName);
            node.Name = node.Text = e.NewName;
        }
        #endregion

        #region Terrain Events

        private void btnRandomScale_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection.
            if (gizmo.Transforms.Count == 0)
                return;
            
            using (MinMaxForm mm = new MinMaxForm())
            {
                // The dialog's range is 0 to 100 with defaults 0.9 and 1.1 and three decimals.
                mm.tbMin.Minimum = 0;
                mm.tbMax.Maximum = 100;

                mm.tbMin.Value = 0.9m;
                mm.tbMax.Value = 1.1m;

                mm.tbMin.DecimalPlaces = mm.tbMax.DecimalPlaces = 3;

                if (mm.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < gizmo.Transforms.Count; i++)
                    {
                        // Picks a uniform value in [min, max); with min 0.9, max 1.1 and a random
                        // 0.25, the scale becomes 0.95 on every axis.
                        float value = (float)((double)mm.tbMin.Value + (random.NextDouble() * (double)((decimal)mm.tbMax.Value - mm.tbMin.Value)));
                        scene.GetBaseObject(gizmo.Transforms.Objects[i]).Scale = new Vector3(value);
                    }
                }
            }
            // Set after the dialog closes whatever its result; no undo action is recorded for the
            // new scales.
            changesMade = true;
        }

        private void btnRandomRotations_Click(object sender, EventArgs e)
        {
            if (gizmo.Transforms.Count == 0)
                return;

            for (int i = 0; i < gizmo.Transforms.Count; i++)
            {
                // A random angle in [0, 2π) radians.
                float value = (float)(random.NextDouble() * (MathHelper.TwoPi));
                // The new rotation about world up is multiplied onto the existing rotation rather
                // than replacing it; no undo action is recorded.
                scene.GetBaseObject(gizmo.Transforms.Objects[i]).Rotation *= Quaternion.CreateFromAxisAngle(Vector3.Up, value);
            }
            changesMade = true;
        }

        #region Textures

        private void tbTerrainTexture4_ValueChanged(object sender, EventArgs e)
        {
            // Terrain material channels are numbered 1 to 4; without a height map the
            // null-conditional skips the call.
            scene.HeightMap?.SetMaterialScale(4, (float)editor.tbTerrainTexture4.Value);
        }

        private void tbTerrainTexture3_ValueChanged(object sender, EventArgs e)
        {
            scene.HeightMap?.SetMaterialScale(3, (float)editor.tbTerrainTexture3.Value);
        }

        private void tbTerrainTexture2_ValueChanged(object sender, EventArgs e)
        {
            scene.HeightMap?.SetMaterialScale(2, (float)editor.tbTerrainTexture2.Value);
        }

        private void tbTerrainTexture1_ValueChanged(object sender, EventArgs e)
        {
            scene.HeightMap?.SetMaterialScale(1, (float)editor.tbTerrainTexture1.Value);
        }

        /// <summary>
        /// Copies a chosen PNG into the content project's Terrain folder unless it is already
        /// there, registers it as a content item, loads it onto the device and assigns it to the
        /// given material channel with a 64-pixel thumbnail.
        /// </summary>
        private void ChooseTerrainMaterial(int channel, PictureBox pictureBox)
        {
            // The Terrain folder under the content path is created on first use.
            if (!Directory.Exists(Path.Combine(EditorGlobals.ContentPath, "Terrain")))
            {
                Directory.CreateDirectory(Path.Combine(EditorGlobals.ContentPath, "Terrain"));
            }

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Png Files .png|*.png";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string sourcePath = ofd.FileName;
                    string fileName = Path.GetFileName(sourcePath);
                    string texturePath = Path.Combine(EditorGlobals.ContentPath, "Terrain", fileName);
                    // A file picked from the Terrain folder itself needs no copy.
                    if (sourcePath != texturePath)
                    {
                        if (File.Exists(texturePath))
                        {
                            // Yes replaces the existing file; any other answer leaves everything
                            // as it was.
                            DialogResult result = MessageBoxHelper.ShowFileExists();

                            if (result == DialogResult.Yes)
                            {
                                try
                                {
                                    // A failed delete or copy shows an error but the existing file
                                    // at texturePath is still loaded below.
                                    File.Delete(texturePath);
                                    File.Copy(sourcePath, texturePath);
                                }
                                catch
                                {
                                    MessageBoxHelper.ShowErrorOccured();
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            File.Copy(sourcePath, texturePath);   
                        }
                    }
                    using (FileStream stream = new FileStream(texturePath, FileMode.Open))
                    {
                        // The texture is read from the content-folder copy, not the original file.
                        Texture2D texture = Texture2D.FromStream(GraphicsDevice, stream);
                        string contentPath = "Terrain\\" + Path.GetFileName(texturePath);
                        // The content item key uses a backslash path under Terrain; it is added
                        // only once.
                        if (!EditorGlobals.ContainsContentItem(contentPath))
                        {
                            EditorGlobals.AddContentItem(Path.GetFileName(texturePath), contentPath, null, null);
                        }
                        // Assumes a height map exists; the terrain controls are disabled by
                        // UpdateTerrainTab when none does.
                        scene.HeightMap.SetTerrainMaterial(channel, texture, "Terrain\\" + fileName);
                        pictureBox.Image = EditorGlobals.Texture2DToImage(texture, 64);
                        pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                }
            }
        }

        private void pbTerrainTexture1_MouseClick(object sender, MouseEventArgs e)
        {
            ChooseTerrainMaterial(1, editor.pbTerrainTexture1);
        }

        private void pbTerrainTexture2_MouseClick(object sender, MouseEventArgs e)
        {
            ChooseTerrainMaterial(2, editor.pbTerrainTexture2);
        }

        private void pbTerrainTexture3_MouseClick(object sender, MouseEventArgs e)
        {
            ChooseTerrainMaterial(3, editor.pbTerrainTexture3);
        }

        private void pbTerrainTexture4_MouseClick(object sender, MouseEventArgs e)
        {
            ChooseTerrainMaterial(4, editor.pbTerrainTexture4);
        }
        #endregion

        #region HeightMap
        private void LoadColorMap(object sender, EventArgs e)
        {
            // A color map can only be applied to an existing height map.
            if (scene.HeightMap == null)
                return;

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Png Files .png|*.png";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Guards against a path removed between choosing and opening.
                    if (!File.Exists(ofd.FileName))
                    {
                        MessageBoxHelper.ShowFileNotFound();
                        return;
                    }

                    Texture2D texture = null;

                    using (FileStream stream = new FileStream(ofd.FileName, FileMode.Open))
                    {
                        texture = Texture2D.FromStream(EngineGlobals.GraphicsDevice, stream);
                    }

                    if (texture == null)
                        return;
                    
                    // The color map must be square.
                    if (texture.Width != texture.Height)
                    {
                        MessageBoxHelper.ShowHeightmapWrongSize();
                        return;
                    }

                    // A power of two has a single set bit, so n & (n - 1) is 0: 512 & 511 is 0,
                    // while 500 & 499 is not; zero is excluded separately since 0 & -1 is also 0.
                    if (texture.Width == 0 || (texture.Width & (texture.Width - 1)) != 0 || texture.Height == 0 || (texture.Height & (texture.Height - 1)) != 0)
                    {
                        MessageBoxHelper.ShowHeightmapWrongSize();
                        return;
                    }

                    // Offers to save the current color map before it is replaced.
                    if (colorMapChangesMade)
                    {
                        DialogResult result = MessageBoxHelper.ShowSaveColorMapChanges();

                        if (result == DialogResult.Yes)
                            SaveColorMap(null, null);
                    }

                    // The scene stores the path without extension; .png is added for the file and
                    // content item names.
                    string mapName = Path.GetFileNameWithoutExtension(ofd.FileName);
                    string mapPath = Path.Combine("Terrain", mapName);
                    string colorPath = mapPath + ".png";
                    // An existing content item of that name needs confirmation before it is
                    // replaced.
                    if (EditorGlobals.ContainsContentItem(colorPath))
                    {
                        if (MessageBoxHelper.ShowFileExists() != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    string finalPath = Path.Combine(EditorGlobals.ContentPath, colorPath);

                    if (!Directory.Exists(Path.GetDirectoryName(finalPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(finalPath));
                    }
                    else if (File.Exists(finalPath) && ofd.FileName != finalPath)
                    {
                        try
                        {
                            File.Delete(finalPath);
                        }
                        catch
                        {
                            MessageBoxHelper.ShowErrorOccured();
                            return;
                        }
                    }
                    
                    //Copy the existing file with the colour map into the content folder
                    if (ofd.FileName != finalPath)
                    {
                        // The texture was read from the original file above, so the copy only
                        // affects the project.
                        File.Copy(ofd.FileName, finalPath);
                    }

                    //Add the asset to the Asset list
                    if (!EditorGlobals.ContainsContentItem(colorPath))
                    {
                        EditorGlobals.AddContentItem(mapName, colorPath, null, null);
                    }
                    // The loaded map is treated as saved.
                    colorMapChangesMade = false;
                    scene.ColorMapPath = mapPath;
                    editor.lblColorMap.Text = scene.ColorMapPath;
                    // Applies the texture read from the chosen file to the height map.
                    scene.HeightMap.LoadColormap(texture);
                }
            }
        }

        private void SaveColorMap(object sender, EventArgs e)
        {
            // An empty path produces an empty file name here; that case is replaced by the name
            // dialog below.
            string colorMapPath = scene.ColorMapPath;
            string colorMapPathPng = string.IsNullOrEmpty(colorMapPath) ? string.Empty : colorMapPath + ".png";
            string finalColorMapPath = Path.Combine(EditorGlobals.ContentPath, colorMapPathPng);
            // A color map without a path asks for a name, defaulting to ColorMap1, and is stored
            // under Terrain.
            if (string.IsNullOrEmpty(scene.ColorMapPath))
            {
                TextEntryForm tef = new TextEntryForm();
                tef.Text = "Choose a name for your color map.";
                tef.lblText.Text = "Name";
                tef.tbText.Text = "ColorMap1";
                if (tef.ShowDialog() == DialogResult.OK)
                {
                    colorMapPath = Path.Combine("Terrain", tef.tbText.Text);
                    colorMapPathPng = colorMapPath + ".png";
                    finalColorMapPath = Path.Combine(EditorGlobals.ContentPath, colorMapPathPng);

                    if (File.Exists(finalColorMapPath))
                    {
                        // Saving over an existing file needs confirmation; No aborts without
                        // writing.
                        if (MessageBoxHelper.ShowFileExists() != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    //Add the asset to the Asset list
                    if (!EditorGlobals.ContainsContentItem(colorMapPathPng))
                    {
                        EditorGlobals.AddContentItem(tef.tbText.Text, colorMapPathPng, null, null);
                    }

                    // The scene keeps the path without extension, matching LoadColorMap.
                    scene.ColorMapPath = colorMapPath;
                    editor.lblColorMap.Text = scene.ColorMapPath;
                }
                else
                {
                    return;
                }
            }

            try
            {
                // Does nothing if the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(finalColorMapPath));
                // FileMode.Create truncates any existing file before the PNG is written.
                using (FileStream stream = new FileStream(finalColorMapPath, FileMode.Create))
                {
                    scene.HeightMap.ColorMap.SaveAsPng(stream, scene.HeightMap.ColorMap.Width, scene.HeightMap.ColorMap.Height);
                    // The flag is cleared only after a successful write; on an exception it stays
                    // set and an error is shown.
                    colorMapChangesMade = false;
                }
            }
            catch
            {
                MessageBoxHelper.ShowErrorOccured();
            }
        }

        private void LoadHeightMap(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Png Files .png|*.png";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    if (!File.Exists(ofd.FileName))
                    {
                        MessageBoxHelper.ShowFileNotFound();
                        return;
                    }

                    Texture2D texture = null;

                    using (FileStream stream = new FileStream(ofd.FileName, FileMode.Open))
                    {
                        texture = Texture2D.FromStream(EngineGlobals.GraphicsDevice, stream);
                    }

                    if (texture == null)
                        return;

                    // Requires a square, power-of-two texture, the same test LoadColorMap applies
                    // in two steps; 256 by 256 passes, 300 by 300 or 256 by 512 do not.
                    if (texture.Width != texture.Height || texture.Width == 0 || (texture.Width & (texture.Width - 1)) != 0 || texture.Height == 0 || (texture.Height & (texture.Height - 1)) != 0)
                    {
                        MessageBoxHelper.ShowHeightmapWrongSize();
                        return;
                    }
                        
                   
                    string mapName = Path.GetFileNameWithoutExtension(ofd.FileName);
                    string mapPath = Path.Combine("Terrain", mapName);
                    string heightPath = mapPath + ".png";
                    // Unlike LoadColorMap, this overwrite question comes before the offer to save
                    // current terrain edits.
                    if (EditorGlobals.ContainsContentItem(heightPath))
                    {
                        if (MessageBoxHelper.ShowFileExists() != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    if (terrainChangesMade)
                    {
                        DialogResult result = MessageBoxHelper.ShowSaveTerrainChanges();

                        if (result == DialogResult.Yes)
                            SaveHeightmap(null, null);
                    }

                    string finalPath = Path.Combine(EditorGlobals.ContentPath, heightPath);

                    if (!Directory.Exists(Path.GetDirectoryName(finalPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(finalPath));
                    }
                    else if (File.Exists(finalPath) && ofd.FileName != finalPath)
                    {
                        try
                        {
                            File.Delete(finalPath);
                        }
                        catch
                        {
                            MessageBoxHelper.ShowErrorOccured();
                            return;
                        }
                    }
                    //Copy the existing file with the heightmap into the content folder
                    if (ofd.FileName != finalPath)
                    {
                        File.Copy(ofd.FileName, finalPath);
                    }

                    //Add the asset to the Asset list
                    if (!EditorGlobals.ContainsContentItem(heightPath))
                    {
                        EditorGlobals.AddContentItem(mapName, heightPath, null, null);
                    }

                    // With no terrain yet, a medium map with cell size 10 is created to receive
                    // the texture.
                    if (scene.HeightMap == null)
                    {
                        scene.HeightMap = new HeightMap(10.0f);
                        scene.HeightMap.CreateNewHeightMap(MapSize.Medium);
                    }
                    scene.HeightMapPath = mapPath;
                    editor.lblHeightMap.Text = scene.HeightMapPath;
                    // Heights are taken from the texture loaded from the chosen file.
                    scene.HeightMap.LoadHeightMap(texture);
                }
            }
        }
        private void SaveHeightmap(object sender, EventArgs e)
        {
            // The stored path has no extension; .png is appended for the file name.
            string heightmapPath = scene.HeightMapPath;
            string heightmapPathPng = string.IsNullOrEmpty(heightmapPath) ? string.Empty : heightmapPath + ".png";
            string finalHeightmapPath = Path.Combine(EditorGlobals.ContentPath, heightmapPathPng);
            // A height map never saved asks for a name, defaulting to HeightMap1, and is stored
            // under Terrain.
            if (string.IsNullOrEmpty(scene.HeightMapPath))
            {
                TextEntryForm tef = new TextEntryForm();
                tef.Text = "Choose a name for your height map.";
                tef.lblText.Text = "Name";
                tef.tbText.Text = "HeightMap1";
                if (tef.ShowDialog() == DialogResult.OK)
                {
                    heightmapPath = Path.Combine("Terrain", tef.tbText.Text);
                    heightmapPathPng = heightmapPath + ".png";
                    finalHeightmapPath = Path.Combine(EditorGlobals.ContentPath, heightmapPathPng);

                    if (File.Exists(finalHeightmapPath))
                    {
                        // Declining the overwrite aborts without writing.
                        if (MessageBoxHelper.ShowFileExists() != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    //Add the asset to the Asset list
                    if (!EditorGlobals.ContainsContentItem(heightmapPathPng))
                    {
                        EditorGlobals.AddContentItem(tef.tbText.Text, heightmapPathPng, null, null);
                    }

                    // The chosen path is kept so later saves reuse it without asking.
                    scene.HeightMapPath = heightmapPath;
                    editor.lblHeightMap.Text = scene.HeightMapPath;
                }
                else
                {
                    return;
                }
            }

            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(finalHeightmapPath));
                // FileMode.Create truncates any existing file, and the PNG has the texture's full
                // size.
                using (FileStream stream = new FileStream(Path.Combine(EditorGlobals.ContentPath, heightmapPathPng), FileMode.Create))
                {
                    scene.HeightMap.Texture.SaveAsPng(stream, scene.HeightMap.Texture.Width, scene.HeightMap.Texture.Height);
                    // Cleared only after a successful write; failures show an error and keep the
                    // flag set.
                    terrainChangesMade = false;
                }
            }
            catch
            {
                MessageBoxHelper.ShowErrorOccured();
            }
        }

        private void btnClearHeightMap_Click(object sender, EventArgs e)
        {
            // Removes the terrain and both map paths from the scene; no undo action is recorded.
            scene.HeightMap = null;
            scene.HeightMapPath = string.Empty;
            scene.ColorMapPath = string.Empty;
            editor.lblHeightMap.Text = string.Empty;
            editor.lblColorMap.Text = string.Empty;
            // Both previews show the checked resource image rather than the blank that
            // UpdateTerrainTab(false) leaves.
            editor.pbHeightMap.Image = Resources._checked;
            editor.pbColorMap.Image = Resources._checked;
            editor.pnlTerrain.Enabled = false;
            editor.generateColourMapToolStripMenuItem.Enabled = false;
            editor.generateNoiseToolStripMenuItem.Enabled = false;
            editor.smoothHeightMapToolStripMenuItem.Enabled = false;
            // Marks the scene dirty so closing or switching will prompt.
            changesMade = true;
        }

        private void btnCreateLargeTerrain_Click(object sender, EventArgs e)
        {
            CreateTerrain(MapSize.Large);
        }

        private void btnCreateMediumTerrain_Click(object sender, EventArgs e)
        {
            CreateTerrain(MapSize.Medium);
        }

        private void btnCreateSmallTerrain_Click(object sender, EventArgs e)
        {
            CreateTerrain(MapSize.Small);
        }

        /// <summary>
        /// Asks for a cell size, creates an empty height map of the given size and enables the
        /// terrain tab. The dialog's range comes from the cell size spinner and starts at its
        /// minimum.
        /// </summary>
        private void CreateTerrain(MapSize size)
        {
            using (NumericEntryForm nef = new NumericEntryForm())
            {
                nef.lblText.Text = "Cell Size";
                nef.tbValue.Minimum = editor.tbCellSize.Minimum;
                nef.tbValue.Maximum = editor.tbCellSize.Maximum;
                nef.tbValue.Value = editor.tbCellSize.Minimum;
                if (nef.ShowDialog() == DialogResult.OK)
                {
                    scene.HeightMap = new HeightMap((float)nef.tbValue.Value);
                    // Handlers are attached before CreateNewHeightMap runs, so any change event it
                    // raises already reaches the previews and flags.
                    scene.HeightMap.HeightMapChanged += HeightMap_TextureChanged;
                    scene.HeightMap.ColorMapChanged += HeightMap_ColorMapChanged;
                    scene.HeightMap.CreateNewHeightMap(size);
                    // An empty path makes the next SaveHeightmap ask for a name.
                    scene.HeightMapPath = string.Empty;
                    UpdateTerrainTab(true);
                }
            }
        }

        private void toolControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Terrain brushing and object selection do not share the viewport, so entering this
            // tab empties the selection.
            if (editor.toolControl.SelectedTab.Text == "Terrain")
            {
                gizmo.Transforms.Clear();
            }
        }
        

        private void HeightMap_TextureChanged(object sender, EventArgs e)
        {
            // Reads through EngineGlobals.Scene rather than the scene field and marks the terrain
            // as changed.
            editor.pbHeightMap.Image = EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.Texture, 64);
            terrainChangesMade = true;
        }

        private void HeightMap_ColorMapChanged(object sender, EventArgs e)
        {
            // Refreshes the 64-pixel color map preview and marks the color map as changed.
            editor.pbColorMap.Image = EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.ColorMap, 64);
            colorMapChangesMade = true;
        }

        /// <summary>
        /// Syncs the terrain tab with the current height map. Passing true needs a height map on
        /// EngineGlobals.Scene with materials at indices 1 to 4; false blanks the previews and
        /// resets scales and cell size to 10.
        /// </summary>
        private void UpdateTerrainTab(bool enable)
        {
            editor.generateColourMapToolStripMenuItem.Enabled = enable;
            editor.generateNoiseToolStripMenuItem.Enabled = enable;
            editor.smoothHeightMapToolStripMenuItem.Enabled = enable;
            editor.pnlTerrain.Enabled = enable;
            editor.pbHeightMap.Image = enable ? EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.Texture, 64) : null;
            editor.pbColorMap.Image = enable ? EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.ColorMap, 64) : null;

            editor.pbTerrainTexture1.Image = enable ? EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.Materials[1].Texture, 64) : null;
            editor.pbTerrainTexture2.Image = enable ? EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.Materials[2].Texture, 64) : null;
            editor.pbTerrainTexture3.Image = enable ? EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.Materials[3].Texture, 64) : null;
            editor.pbTerrainTexture4.Image = enable ? EditorGlobals.Texture2DToImage(EngineGlobals.Scene.HeightMap.Materials[4].Texture, 64) : null;

            // Material scales are floats converted to the spinners' decimal values.
            editor.tbTerrainTexture1.Value = (enable ? (decimal)scene.HeightMap.Materials[1].Scale : 10.0m);
            editor.tbTerrainTexture2.Value = (enable ? (decimal)scene.HeightMap.Materials[2].Scale : 10.0m);
            editor.tbTerrainTexture3.Value = (enable ? (decimal)scene.HeightMap.Materials[3].Scale : 10.0m);
            editor.tbTerrainTexture4.Value = (enable ? (decimal)scene.HeightMap.Materials[4].Scale : 10.0m);

            editor.lblHeightMap.Text = enable ? scene.HeightMapPath : string.Empty;
            editor.lblColorMap.Text = enable ? scene.ColorMapPath : string.Empty;
            // Setting the spinner value may raise its ValueChanged event.
            editor.tbCellSize.Value = (decimal)(enable ? scene.HeightMap.CellSize : 10.0f);
        }
        #endregion

        #endregion

        #region TreeView Populate/Add/Remove Nodes

        /// <summary>
        /// Builds nested nodes from separator-delimited paths, reusing nodes that already exist
        /// anywhere in the tree. Folder keys end with the separator and leaves do not, so with
        /// "Models\Trees\Oak" the keys are "Models\", "Models\Trees\" and "Models\Trees\Oak", and
        /// only the leaf gets the full path as its Tag.
        /// </summary>
        private static void PopulateTreeView(TreeView treeView, IEnumerable<string> paths, char pathSeparator)
        {
            TreeNode lastNode = null;
            string subPathAgg;

            foreach (string path in paths)
            {
                subPathAgg = string.Empty;
                lastNode = null;

                foreach (string subPath in path.Split(pathSeparator))
                {
                    subPathAgg += subPath;
                    // Contains on an IEnumerable is a linear scan, repeated for every segment of
                    // every path.
                    bool isLastNode = paths.Contains(subPathAgg);
                    if (!isLastNode)
                    {
                        subPathAgg += pathSeparator;
                    }
                    // A search over the whole tree by key finds nodes added by earlier paths or
                    // earlier calls.
                    TreeNode[] nodes = treeView.Nodes.Find(subPathAgg, true);
                    if (nodes.Length == 0)
                    {
                        if (lastNode == null)
                        {
                            lastNode = treeView.Nodes.Add(subPathAgg, subPath);
                            if (isLastNode)
                            {
                                lastNode.Tag = subPathAgg;
                            }
                        }
                        else
                        {
                            lastNode = lastNode.Nodes.Add(subPathAgg, subPath);
                            if (isLastNode)
                            {
                                lastNode.Tag = subPathAgg;
                            }
                        }
                    }
                    else
                    {
                        lastNode = nodes[0];
                    }
                }
            }
        }

        private void SetUpAssetsTree()
        {
            editor.tvAssets.Nodes.Clear();

            // ModelManager keys are content-relative paths, split on the platform's directory
            // separator.
            PopulateTreeView(editor.tvAssets, modelManager.Models.Keys, Path.DirectorySeparatorChar);
        }

        private void SetUpObjectTree()
        {
            editor.tvObjects.Nodes.Clear();
            editor.tvObjects.SelectedNodes.Clear();

            // The root group node uses image 0 like every group; its Tag of true marks it, while
            // objects get false.
            editor.tvObjects.Nodes.Add("Objects", "Objects", 0);
            editor.tvObjects.Nodes["Objects"].Tag = true;
            // Every object goes under its own group path; objects without one are put under
            // Objects.
            foreach (string key in scene.ObjectNames)
            {
                AddObjectToTree(key, "Objects");
            }
        }

        /// <summary>
        /// Returns the child with the key, adding one with that key as text if none exists.
        /// </summary>
        private TreeNode AddNode(TreeNode node, string key)
        {
            if (node.Nodes.ContainsKey(key))
            {
                return node.Nodes[key];
            }
            return node.Nodes.Add(key, key);
        }

        private void AddObjectToTree(BaseObject baseObject)
        {
            // GroupPath is bar-separated: "Objects|Trees" creates or reuses Objects, then Trees
            // under it.
            string[] key = baseObject.GroupPath.Split('|');
            var nodes = editor.tvObjects.Nodes;

            for (int i = 0; i < key.Length; i++)
            {
                if (!nodes.ContainsKey(key[i]))
                {
                    // Missing group nodes are created with image 0.
                    nodes.Add(key[i], key[i], 0);
                }
                nodes = nodes[key[i]].Nodes;
            }

            // The object leaf uses the object name as both key and text, and image 1 marks it as
            // an object.
            nodes.Add(baseObject.Name, baseObject.Name, 1);
            nodes[baseObject.Name].Tag = false;

            editor.tvObjects.BeginUpdate();
            // The whole tree is resorted after every add.
            editor.tvObjects.Sort();
            editor.tvObjects.EndUpdate();
        }

        private void AddObjectToTree(string objectName, string category)
        {
            BaseObject currentObject = scene.GetBaseObject(objectName);

            if (string.IsNullOrEmpty(currentObject.GroupPath))
            {
                // A missing group path is written back to the object, so saving keeps it.
                currentObject.GroupPath = category;
            }

            AddObjectToTree(currentObject);
        }

        private void RemoveObjectFromTree(BaseObject baseObject)
        {
            // The node is located from the object's current group path and name.
            TreeNode node = editor.tvObjects.GetNodeFromGroupPath(baseObject.GroupPath, baseObject.Name);
            node.Remove();
        }

        #endregion

        #region Methods

        private void ViewScene()
        {
            // An empty scene leaves the camera untouched.
            if (scene.ObjectNames.Count == 0)
            {
                return;
            }

            GroupObject groupObject = new GroupObject();
            groupObject.AddRange(scene.ObjectNames);

            // All objects are wrapped in one group whose bounds give a sphere to frame.
            BoundingSphere sp = BoundingSphere.CreateFromBoundingBox(groupObject.Bounds);

            float halfFieldOfView = MathHelper.ToRadians(45.0f) / 2.0f;
            // At distance r / sin(22.5°) a sphere of radius r just fills a 45° field of view; r =
            // 100 gives about 261.3 units.
            float distance = sp.Radius / (float)Math.Sin(halfFieldOfView);

            // The camera backs away along its current view direction, so the viewing angle is
            // kept.
            Vector3 forward = -camera.Forward;

            camera.Position = sp.Center + forward * distance;

            if (camera is MayaStyleCamera)
            {
                (camera as MayaStyleCamera).Zoom = distance;
            }

            // Direction from the new position to the sphere centre, normalized for the
            // first-person camera.
            Vector3 direction = (sp.Center - camera.Position);
            direction.Normalize();

            if (camera is Camera)
            {
                // A first-person camera takes a direction vector here, while the Maya camera is
                // given the centre point as its pivot.
                camera.ChangeDirection(direction);
            }
            else if (camera is MayaStyleCamera)
            {
                camera.ChangeDirection(sp.Center);
            }
            // Returns keyboard focus to the viewport so Update processes input.
            editor.Viewport.Select();
        }
        #endregion

        #region Editor Actions

        /// <summary>
        /// Set Old Values to the appropriate values
        /// </summary>
        private void SetOldValues()
        {
            // Captures the values of the selected property for every selected object.
            GridItem gridItem = editor.propertyGrid.SelectedGridItem;

            if (gridItem != null && gridItem.GridItemType == GridItemType.Property)
            {
                // A nested row such as Position.X is replaced by its top-level property so the
                // whole value is stored.
                gridItem = GetRootGridItem(gridItem);

                // Each object's own value (the grid shows one only where they all share it); an
                // object already gone from the scene gets none.
                oldValues = new object[gizmo.Transforms.Count];
                for (int i = 0; i < oldValues.Length; i++)
                {
                    BaseObject baseObject = scene.GetBaseObject(gizmo.Transforms.Objects[i]);
                    // Reads the property by name via reflection on each object's runtime type.
                    oldValues[i] = baseObject?.GetType().GetProperty(gridItem.PropertyDescriptor.Name).GetValue(baseObject, null);
                }
            }
            else
                oldValues = null;
        }

        /// <summary>
        /// Climbs from a nested row to the first ancestor whose component is not a value type,
        /// which is the top-level property. Editing Position.X starts at X, whose component is the
        /// Vector3 struct, and stops at Position, whose component is the object; other rows come
        /// back unchanged.
        /// </summary>
        private GridItem GetRootGridItem(GridItem gridItem)
        {
            GridItem cur = gridItem;

            if (cur.PropertyDescriptor.ComponentType.IsValueType)
            {
                // Stops below the topmost item, so the grid's root row is never returned.
                while ((gridItem.Parent.Parent) != null)
                {
                    gridItem = gridItem.Parent;

                    //The category and group lables are null so we need to skip them
                    if (gridItem.PropertyDescriptor != null)
                    {
                        if (!gridItem.PropertyDescriptor.ComponentType.IsValueType)
                        {
                            cur = gridItem;
                            break;
                        }
                    }
                }
            }

            return cur;
        }

        /// <summary>
        /// Choose from a list of models
        /// </summary>
        /// <param name="suggestedName"></param>
        /// <param name="showDialog"></param>
        /// <returns></returns>
        private string ChooseObjectName(string suggestedName, bool showDialog)
        {
            // Builds a unique name and, when showDialog is true, lets the user edit it until an
            // unused name is confirmed. An empty suggestion takes the selected asset's file name,
            // so an asset must be selected.
            NewModelForm form = new NewModelForm();

            string objectName = string.Empty;

            if (suggestedName == string.Empty)
            {
                var node = editor.tvAssets.SelectedNode;
                // CheckName appends a number when the asset name is taken, such as Oak_1.
                form.tbText.Text = CheckName(Path.GetFileName(node.Tag as string));                
            }
            else
            {
                form.tbText.Text = CheckName(suggestedName);
                
            }
            if (showDialog == false)
            {
                // Used for shift-placement, where objects are named without asking.
                return form.tbText.Text;
            }

            // An empty entry keeps the dialog open because objectName stays empty.
            while (objectName == string.Empty)
            {
                DialogResult dialog = form.ShowDialog();

                // Cancel returns null, which callers treat as abort.
                if (dialog != DialogResult.OK)
                    return null;
                    
                // A taken name shows a message and the dialog reappears.
                if (scene.Contains(form.tbText.Text))
                    MessageBox.Show("An object already exists with this name");

                else
                    objectName = form.tbText.Text;
            }

            return objectName;
        }

        #endregion

        /// <summary>
        /// Load the models and the editor textures
        /// </summary>
        private void LoadContent()
        {
            // Asset controls are disabled while models load and are re-enabled below.
            editor.tvAssets.Enabled = false;
            editor.btnAddAsset.Enabled = ButtonEnabled.False;
            editor.btnRemoveAsset.Enabled = ButtonEnabled.False;
            loadingForm = new LoadingForm();
            loadingForm.Show();

            // ModelManager reports progress through the loading form's worker while it loads.
            modelManager = new ModelManager(loadingForm.backgroundWorker);
            
            loadingForm.Close();
            loadingForm.Dispose();

            // The assets tree is rebuilt from the model keys just loaded.
            SetUpAssetsTree();

            editor.tvAssets.Enabled = true;
            editor.btnAddAsset.Enabled = ButtonEnabled.Container;
            editor.btnRemoveAsset.Enabled = ButtonEnabled.Container;

            // Editor textures are loaded only once; switching projects keeps the first ones.
            if (dottedLine == null)
            {
                dottedLine = EditorGlobals.EditorContent.Load<Texture2D>(@"Editor\DottedLine");
            }

            if (alphaRectangle == null)
            {
                alphaRectangle = EditorGlobals.EditorContent.Load<Texture2D>(@"Editor\rectangle");
            }
        }

        /// <summary>
        /// Add the selected scene to the content project
        /// </summary>
        /// <param name="filePath"></param>
        public void AddSceneToContentProject(string filePath)
        {
            // Registers the scene in the content project under Scenes: Level1.scn becomes asset
            // Level1 at Scenes\Level1.scn.
            string assetName = Path.GetFileNameWithoutExtension(filePath);
            string fileName = Path.GetFileName(filePath);
            string contentPath = Path.Combine("Scenes", fileName);

            EditorGlobals.AddItem(assetName, contentPath);
        }

        #region Per Frame Methods

        /// <summary>
        ///	Allows the game to run logic such as updating the world,
        ///	checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        public override void Update(GameTime gameTime)
        {
            // While resizing or unfocused, all input, camera movement, scene update and frame
            // counting pause.
            if (editor.Resizing || !editor.Viewport.Focused)
            {
                return;
            }

            mouseState = Mouse.GetState();
            keyboardState = Keyboard.GetState();
            // Computed once per frame and used by terrain editing.
            mouseRay = EngineGlobals.GetMouseRay();

            //Update camera
            camera.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            editor.lblCameraPosition.Text = string.Format("X : {0}  Y : {1}  Z : {2}", camera.Position.X, camera.Position.Y, camera.Position.Z);

            // Captured before gizmo.Update so the frame on which a drag ends can be detected.
            bool wasManipulating = gizmo.Manipulating;
            // Update gizmo
            gizmo.Update(selectingObjects, camera);

            // A drag just finished; its result is recorded as a single undo action.
            if (!gizmo.Manipulating && wasManipulating)
            {
                if (gizmo.GizmoMode == GizmoMode.Translate)
                {                    
                    // Stores the total translation, final position minus start position.
                    undoActions.Push(new MoveAction(gizmo.Transforms.Objects.ToArray(), gizmo.Transforms.Position - gizmo.InitialPosition));
                }
                else if (gizmo.GizmoMode == GizmoMode.Rotate)
                {
                    Quaternion rot = gizmo.Transforms.Rotation;
                    // The deltas are copied so the action keeps its own array.
                    Vector3[] clone = gizmo.Transforms.DeltaPosition.Clone() as Vector3[];

                    // The boolean records whether the rotation was in local or camera orientation
                    // rather than world.
                    undoActions.Push(new RotateAction(gizmo.Transforms.Objects.ToArray(), gizmo.Oritentation == GizmoOrientation.Camera || gizmo.Oritentation == GizmoOrientation.Local, rot, clone));

                    // The accumulated rotation is reset after being recorded, so the next drag
                    // starts fresh.
                    gizmo.Transforms.ResetRotation();
                }
                else if (gizmo.GizmoMode == GizmoMode.Scale)
                {
                    undoActions.Push(new ScaleAction(gizmo.Transforms.Objects.ToArray(), gizmo.Transforms.Scale));

                    // The accumulated scale is reset after being recorded.
                    gizmo.Transforms.ResetScale();
                }
            }

            if (gizmo.Manipulating)
            {
                // Keeps the property grid showing live values during a drag.
                editor.propertyGrid.Refresh();
            }
            if (scene.HeightMap != null)
            {
                // The brush cursor is hidden every frame and shown again only when terrain editing
                // applies below.
                scene.HeightMap.Effect.DrawCursor = false;
            }

            if (IsMouseOverViewport())
            {
                // Skipped on the frame a drag ends, so the release does not also count as a click
                // or box end.
                if (!gizmo.Manipulating && !wasManipulating)
                {
                    // With a height map and the Terrain tab open, the mouse drives the terrain
                    // brush instead of selection.
                    if (scene.HeightMap != null && editor.toolControl.SelectedTab.Text == "Terrain")
                    {
                        scene.HeightMap.Effect.DrawCursor = true;
                        EditTerrain();
                    }
                    else
                    {
                        // A press edge anchors a zero-sized box at the mouse.
                        if (mouseState.LeftButton == ButtonState.Pressed && prevMouseState.LeftButton == ButtonState.Released)
                        {
                            selectionBox = new Rectangle(mouseState.X, mouseState.Y, 0, 0);
                            selectingObjects = true;
                        }
                        else if (mouseState.LeftButton == ButtonState.Pressed && prevMouseState.LeftButton == ButtonState.Pressed)
                        {
                            // While held, width and height follow the mouse and turn negative when
                            // it moves left or above the anchor.
                            selectionBox = new Rectangle(selectionBox.X, selectionBox.Y, mouseState.X - selectionBox.X, mouseState.Y - selectionBox.Y);
                            selectingObjects = true;
                        }
                        else if (mouseState.LeftButton == ButtonState.Released && prevMouseState.LeftButton == ButtonState.Pressed)
                        {
                            selectingObjects = false;
                            // A box under 2 pixels on both axes is a click: pressing at (100, 100)
                            // and releasing at (101, 100) gives width 1 and height 0.
                            if (Math.Abs(selectionBox.Width) < 2 && Math.Abs(selectionBox.Height) < 2)
                            {
                                HandleSingleClick();
                                selectionBox = new Rectangle(-1, -1, 0, 0);
                            }
                            else
                            {
                                // A box still anchored at (-1, -1) never had a press edge in the
                                // viewport and is not used for selection.
                                if (selectionBox.X > -1 && selectionBox.Y > -1)
                                {
                                    GroupSelect();
                                }
                                selectionBox = new Rectangle(-1, -1, 0, 0);
                            }
                        }
                    }
                }
            }

            // Keyboard handling runs whether or not the mouse is over the viewport.
            HandleKeyboardInput();

            scene.Update();

            // Saved last, so next frame's edge tests compare against this frame.
            prevMouseState = mouseState;
            prevKeyState = keyboardState;

            elapsedTime += gameTime.ElapsedGameTime;
            // Keeps the remainder after subtracting one second, so the frame rate window does not
            // drift.
            if (elapsedTime > TimeSpan.FromSeconds(1))
            {
                elapsedTime -= TimeSpan.FromSeconds(1);

                // frameCounter is incremented by Draw, so this is the number of frames drawn in
                // the last second.
                frameRate = frameCounter;
                frameCounter = 0;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Perform an action depending on which editing tool is selected
        /// </summary>
        private void EditTerrain()
        {
            // Casts the mouse ray at the terrain and applies the selected brush at the hit point
            // while the left button is held. A miss does nothing and leaves the flatten state as
            // it is.
            Triangle triangle = new Triangle();
            var heightMap = EngineGlobals.Scene.HeightMap;
            float? distance = heightMap.QuadTree.Intersects(ref mouseRay, ref triangle);
            if (distance != null)
            {
                // The hit point is the ray origin plus direction times the hit distance.
                Vector3 point = mouseRay.Position + mouseRay.Direction * distance.Value;

                // X becomes a fraction of the map width: cell size 10, map size 256 and X = 1234.5
                // give cell 123, then 1230 / 2560 = 0.48046875.
                heightMap.groundCursorPosition.X = (int)(point.X / heightMap.CellSize) * (int)(heightMap.CellSize) / (heightMap.Size * heightMap.CellSize);
                // Y stays in world units; flatten uses it as the target height.
                heightMap.groundCursorPosition.Y = point.Y;
                heightMap.groundCursorPosition.Z = (int)(point.Z / heightMap.CellSize) * (int)(heightMap.CellSize) / (heightMap.Size * heightMap.CellSize);

                // The cell index is used by painting.
                Point cell = new Point((int)(point.X / heightMap.CellSize), (int)(point.Z / heightMap.CellSize));
                
                // Brushes apply every frame the button is held, so their strength depends on frame
                // rate.
                if (mouseState.LeftButton == ButtonState.Pressed)
                {
                    switch (editor.terrainTools.CheckedButton.Name)
                    {
                        case "btnRaise":
                            heightMap.RaiseHeight();
                            terrainChangesMade = true;
                            changesMade = true;
                            break;
                        case "btnLower":
                            heightMap.LowerHeight();
                            terrainChangesMade = true;
                            changesMade = true;
                            break;
                        case "btnSmooth":
                            heightMap.Smooth();
                            terrainChangesMade = true;
                            changesMade = true;
                            break;
                        case "btnRamp":
                            heightMap.CreateRamp();
                            terrainChangesMade = true;
                            changesMade = true;
                            break;
                        case "btnFlatten":
                            // The first frame of a stroke fixes the flatten height at the cursor's
                            // height; later frames flatten to that height.
                            if (!flatteningTerrain)
                            {
                                heightMap.FlattenHeight = heightMap.groundCursorPosition.Y;
                                flatteningTerrain = true;
                            }
                            heightMap.FlattenVertices();
                            terrainChangesMade = true;
                            changesMade = true;
                            break;
                        case "btnPaint":

                            // The texture layer painted is the index selected in the terrain
                            // texture list.
                            heightMap.Paint(cell.X, cell.Y, editor.tbTerrainTexture.SelectedIndex);
                            colorMapChangesMade = true;
                            changesMade = true;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Releasing the button ends the flatten stroke so the next one samples a new
                    // height.
                    flatteningTerrain = false;
                }

                // The textures are rebuilt once per stroke, on the release edge.
                if (mouseState.LeftButton == ButtonState.Released && prevMouseState.LeftButton == ButtonState.Pressed)
                {
                    scene.HeightMap.UpdateHeightTexture();
                    scene.HeightMap.UpdateColorTexture(true);
                }
            }

        }

        /// <summary>
        /// Replaces the selection with every object whose triangles touch the frustum built from
        /// the box. Objects outside the camera frustum or the box frustum are skipped first by
        /// their bounds; the rest are tested triangle by triangle and stop at their first hit.
        /// </summary>
        private void GroupSelect()
        {
            gizmo.Transforms.Clear();
            editor.tvObjects.ClearSelectedNodes();

            BoundingFrustum theFrustum = CreateSelectionFrustum();
            
            foreach (BaseObject currentObject in scene.SceneObjects)
            {
                if (camera.Frustum.Contains(currentObject.Bounds) == ContainmentType.Disjoint) // Skip objects outside the camera frustum
                    continue;

                if (theFrustum.Contains(currentObject.Bounds) == ContainmentType.Disjoint) // Skip objects outside the selection frustum
                    continue;

                // Vertices are treated as a triangle list in model space; an object with fewer
                // than three vertices is never selected.
                for (int i = 0; i + 2 < currentObject.Vertices.Count; i += 3)
                {
                    // Each vertex is moved to world space with the object's world matrix before
                    // the test.
                    Vector3 v1 = Vector3.Transform(currentObject.Vertices[i], currentObject.World);
                    Vector3 v2 = Vector3.Transform(currentObject.Vertices[i + 1], currentObject.World);
                    Vector3 v3 = Vector3.Transform(currentObject.Vertices[i + 2], currentObject.World);
                    if (CollisionHelper.Intersects(theFrustum, ref v1, ref v2, ref v3))
                    {
                        gizmo.Transforms.Add(currentObject.Name);
                        break;
                    }
                }
            }

            SelectionChanged();
        }

        private BoundingFrustum CreateSelectionFrustum()
        {
            // Normalizes the box to a top-left corner with positive size; the field is changed in
            // place.
            selectionBox.X = Math.Min(selectionBox.X, selectionBox.X + selectionBox.Width);
            selectionBox.Y = Math.Min(selectionBox.Y, selectionBox.Y + selectionBox.Height);

            if (selectionBox.Width < 0)
                selectionBox.Width *= -1;
            if (selectionBox.Height < 0)
                selectionBox.Height *= -1;

            // The box is mapped onto the full clip range: on an 800x600 viewport a box from (300,
            // 200) to (500, 300) gives M11 = 4, M22 = 6, M41 = 0 and M42 = -1, so the box centre
            // at y = 250, clip y 0.1667, lands on 0.
            float widthFactor = (1.0f / selectionBox.Width);
            float heightFactor = (1.0f / selectionBox.Height);

            Matrix selectionProjection = Matrix.Identity;
            selectionProjection.M11 = editor.Viewport.Width * widthFactor;
            selectionProjection.M22 = editor.Viewport.Height * heightFactor;
            selectionProjection.M41 = (editor.Viewport.Width - 2.0f * selectionBox.Center.X) * widthFactor;
            selectionProjection.M42 = -(editor.Viewport.Height - 2.0f * selectionBox.Center.Y) * heightFactor;
           
            // Appending the box matrix to the camera's view and projection gives a frustum
            // covering only the pixels inside the box.
            BoundingFrustum theFrustum = new BoundingFrustum(camera.View * camera.Projection * selectionProjection);

            return theFrustum;
        }

        /// <summary>
        /// Perform a selection or placement of an object
        /// </summary>
        private void HandleSingleClick()
        {
            // In placement mode a click adds the selected asset where the ray hits the scene;
            // otherwise it selects or toggles the clicked object.
            if (placingObjects)
            {
                Vector3? point;

                point = default(Vector3?);
                // A click that hits nothing places no object.
                point = scene.GetClickedPoint(EngineGlobals.GetMouseRay());

                if (point != null)
                {
                    TreeNode node = editor.tvAssets.SelectedNode;

                    // Holding LeftShift skips the name dialog and uses the generated name.
                    string objectName = ChooseObjectName(string.Empty, keyboardState.IsKeyUp(Keys.LeftShift));
                    if (objectName != null)
                    {
                        Model model = modelManager.Models[node.Tag as string];
                        BaseObject currentObject = new BaseObject(objectName, (Model)model);
                        currentObject.ModelPath = node.Tag as string;
                        // The new object sits exactly at the hit point.
                        currentObject.Position = (Vector3)point;

                        scene.Add(objectName, currentObject);

                        undoActions.Push(new AddObjectAction(currentObject));

                        AddObjectToTree(objectName, "Objects");

                        gizmo.Transforms.Clear();
                        gizmo.Transforms.Add(currentObject.Name);
                        SelectionChanged();
                    }
                    else
                    {
                        // Cancelling the name dialog ends placement mode.
                        placingObjects = false;
                    }
                }

                // Without LeftShift, placement ends after one object; holding it keeps placing on
                // later clicks.
                if (keyboardState.IsKeyUp(Keys.LeftShift))
                {
                    placingObjects = false;
                }
            }
            else
            {
                BaseObject selectedObject = null;
                selectedObject = (BaseObject)scene.GetClickedBaseObject(EngineGlobals.GetMouseRay(), string.Empty);

                if (selectedObject != null)
                {
                    // Shift alone toggles the clicked object in the selection; any other key
                    // combination replaces the selection with it.
                    if (keyboardState.IsKeyDown(Keys.LeftShift) && keyboardState.GetPressedKeys().Length == 1)
                    {
                        if (gizmo.Transforms.Objects.Contains(selectedObject.Name))
                        {
                            gizmo.Transforms.Remove(selectedObject.Name);
                        }
                        else
                        {
                            gizmo.Transforms.Add(selectedObject.Name);
                        }
                    }
                    else
                    {
                        gizmo.Transforms.Clear();
                        gizmo.Transforms.Add(selectedObject.Name);
                    }
                }
                else
                {
                    // Clicking empty space clears the selection.
                    gizmo.Transforms.Clear();
                }
                SelectionChanged();
            }
        }

        /// <summary>
        /// Handle the delete button
        /// </summary>
        private void HandleKeyboardInput()
        {
            // Delete acts on release, and the action is recorded before the objects leave the
            // scene.
            if (keyboardState.IsKeyUp(Keys.Delete) && prevKeyState.IsKeyDown(Keys.Delete) && editor.Viewport.Focused && gizmo.Transforms.Count > 0)
            {
                BaseObject[] objects = new BaseObject[gizmo.Transforms.Objects.Count];

                for (int i = 0; i < objects.Length; i++)
                {
                    objects[i] = scene.GetBaseObject(gizmo.Transforms.Objects[i]);
                }

                undoActions.Push(new RemoveObjectAction(objects));

                foreach (var v in gizmo.Transforms.Objects)
                {
                    // The tree node is removed before the scene object, because the lookup needs
                    // the object's group path.
                    RemoveObjectFromTree(scene.GetBaseObject(v));
                    scene.Remove(v);
                }

                gizmo.Transforms.Clear();
            }

            // Releasing LeftShift ends multi-placement.
            if (keyboardState.IsKeyUp(Keys.LeftShift) && prevKeyState.IsKeyDown(Keys.LeftShift) && placingObjects)
            {
                placingObjects = false;
            }
        }

        /// <summary>
        /// Returns the name, or the first free suffix: with Oak and Oak_1 taken, Oak_2.
        /// </summary>
        private string CheckName(string name)
        {
            if (scene.Contains(name))
            {
                for (int i = 1; i < int.MaxValue; i++)
                {
                    if (!scene.Contains(name + "_" + i))
                    {
                        return name + "_" + i;
                    }
                }
            }
            else
            {
                return name;
            }
            // Reached only if every suffix up to int.MaxValue is taken.
            return string.Empty;
        }

        /// <summary>
        /// Check that the mouse is inside the game screen
        /// </summary>
        private bool IsMouseOverViewport()
        {
            // Coordinates are relative to the viewport control; the right and bottom edges count
            // as inside.
            int x = mouseState.X;
            int y = mouseState.Y;
            return (x >= 0 && y >= 0 && x <= (EngineGlobals.GraphicsDevice.Viewport.Width) && y <= (EngineGlobals.GraphicsDevice.Viewport.Height));
        }

        /// <summary>
        /// Draws the dashed edge as 2x1 pixel segments every 2 pixels from the box's X; a width of
        /// 7 gives dashes at offsets 0, 2 and 4, and negative widths step left from X.
        /// </summary>
        private void DrawHorizontalLine(int thePositionY)
        {
            if (selectionBox.Width > 0)
            {
                for (int i = 0; i <= selectionBox.Width - 2; i += 2)
                {
                    if (!(selectionBox.Width - i >= 0))
                        continue;

                    EngineGlobals.SpriteBatch.Draw(dottedLine, new Rectangle(selectionBox.X + i, thePositionY, 2, 1), Color.White);
                }
            }
            else if (selectionBox.Width < 0)
            {
                for (int i = -2; i >= selectionBox.Width; i -= 2)
                {
                    if (!(selectionBox.Width - i <= 0))
                        continue;

                    EngineGlobals.SpriteBatch.Draw(dottedLine, new Rectangle(selectionBox.X + i, thePositionY, 2, 1), Color.White);
                }
            }
        }

        /// <summary>
        /// Positive heights draw each dash rotated 90° so it runs vertically; negative heights step
        /// upward drawing unrotated dashes one dash left of the edge.
        /// </summary>
        private void DrawVerticalLine(int thePositionX)
        {
            if (selectionBox.Height > 0)
            {
                for (int i = 0; i <= selectionBox.Height; i += 2)
                {
                    if (!(selectionBox.Height - i >= 0))
                        continue;

                    EngineGlobals.SpriteBatch.Draw(dottedLine,
                        new Rectangle(thePositionX, selectionBox.Y + i, 2, 1),
                        new Rectangle(0, 0, dottedLine.Width, dottedLine.Height),
                        Color.White,
                        MathHelper.ToRadians(90),
                        new Vector2(0, 0),
                        SpriteEffects.None,
                        0.0f);
                }
            }
            else if (selectionBox.Height < 0)
            {
                for (int i = 0; i >= selectionBox.Height; i -= 2)
                {
                    if (!(selectionBox.Height - i <= 0))
                        continue;

                    EngineGlobals.SpriteBatch.Draw(dottedLine, new Rectangle(thePositionX - 2, selectionBox.Y + i, 2, 1), Color.White);
                }
            }
        }

        private void DrawSelectionBox()
        {
            EngineGlobals.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            // Boxes whose width and height have the same sign are filled as they are, including
            // boxes with both negative.
            if ((selectionBox.Width >= 0 && selectionBox.Height >= 0) ||
                (selectionBox.Width <= 0 && selectionBox.Height <= 0))
            {
                EngineGlobals.SpriteBatch.Draw(alphaRectangle, new Rectangle(selectionBox.X, selectionBox.Y, selectionBox.Width, selectionBox.Height), new Color(150, 180, 215, 60));
            }
            else
            {
                // Boxes with mixed signs are rewritten from the opposite corner so both sizes are
                // negative, matching the form drawn above.
                if (selectionBox.Width < 0 && selectionBox.Height >= 0)
                {
                    EngineGlobals.SpriteBatch.Draw(alphaRectangle, new Rectangle(selectionBox.X,
                        selectionBox.Y + selectionBox.Height,
                        selectionBox.Width, -selectionBox.Height), new Color(150, 180, 215, 60));
                }

                if (selectionBox.Height < 0 && selectionBox.Width >= 0)
                {
                    EngineGlobals.SpriteBatch.Draw(alphaRectangle, new Rectangle(selectionBox.X + selectionBox.Width,
                        selectionBox.Y, -selectionBox.Width, selectionBox.Height), new Color(150, 180, 215, 60));
                }
            }

            // With no box, the (-1, -1, 0, 0) rectangle draws a zero-sized fill and no dashes.
            DrawHorizontalLine(selectionBox.Y);
            DrawHorizontalLine(selectionBox.Y + selectionBox.Height);
            DrawVerticalLine(selectionBox.X);
            DrawVerticalLine(selectionBox.X + selectionBox.Width);
            EngineGlobals.SpriteBatch.End();

            // SpriteBatch leaves its own device states behind, so the states needed by 3D drawing
            // are restored here.
            EngineGlobals.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            EngineGlobals.GraphicsDevice.BlendState = BlendState.Opaque;
            EngineGlobals.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
        }

        /// <summary>
        /// Draw the editor grid
        /// </summary>
        private void DrawGrid()
        {
            // Shifts the grid by half its length on X and Z; with spacing 100 and 50 lines that is
            // 2500, so lines that ran from 0 to -4900 now run from 2500 to -2400.
            lineRenderer.Effect.World = Matrix.CreateTranslation(new Vector3((Preferences.Default.GridSpacing * Preferences.Default.GridLineCount / 2), 0.0f, (Preferences.Default.GridSpacing * Preferences.Default.GridLineCount / 2)
                ));
            
            lineRenderer.Render(camera.View, camera.Projection);
        }

        /// <summary>
        /// Allows the game to draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        public override void Draw(GameTime gameTime)
        {
            // Nothing is drawn while the window is being resized.
            if (editor.Resizing)
            {
                return;
            }

            // Shapes are drawn once before the scene and again after it with a stricter depth
            // test.
            ShapeRenderer.Draw(gameTime, camera.View, camera.Projection);

            frameCounter++;
            // Shows the rate computed in Update from frames counted here.
            editor.lblFPS.Text = frameRate.ToString();

            editor.lblPlacing.Text = placingObjects.ToString();

            if (editor.tsSolid.Checked)
            {
                // The SpriteBatch pass in DrawSelectionBox resets the rasterizer state, so
                // wireframe is reapplied every frame it is selected.
                if (GraphicsDevice.RasterizerState == WireFrameState)
                {
                    GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
                }
            }
            else
            {
                if (GraphicsDevice.RasterizerState != WireFrameState)
                {
                    GraphicsDevice.RasterizerState = WireFrameState;
                }
            }

            // Scene, grid, gizmo and selection box are drawn in that order, so the box overlays
            // everything.
            scene.Draw(camera);
            if (Preferences.Default.GridVisible) DrawGrid();

            gizmo.Draw();

            DrawSelectionBox();

            GraphicsDevice.DepthStencilState = LessThanDepthState;
            ShapeRenderer.Draw(gameTime, camera.View, camera.Projection);
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            base.Draw(gameTime);

            // Presents into the viewport control's handle rather than the game window.
            GraphicsDevice.Present(null, null, editor.ViewportHandle);

            // The model preview is drawn only when the Models tab is selected and its header group
            // is expanded.
            if (editor.toolControl.SelectedTab.Text == "Models" && !editor.kryptonHeaderGroup5.Collapsed)
            {
                editor.previewControl.Draw();
            }
        }

        /// <summary>
        /// Choose the preferred gizmo orientation
        /// </summary>
        private void cbOrientation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is world, 1 local, and any other index camera orientation.
            if (editor.cbOrientation.SelectedIndex == 0)
                gizmo.Oritentation = GizmoOrientation.World;
            else if (editor.cbOrientation.SelectedIndex == 1)
                gizmo.Oritentation = GizmoOrientation.Local;
            else
                gizmo.Oritentation = GizmoOrientation.Camera;
        }

        /// <summary>
        /// If toggled this ensures that the gizmo only moves along the grid meaning that it will allign with it
        /// </summary>
        private void btnSnapToGrid_Click(object sender, EventArgs e)
        {
            // Shared by the toolbar button and the menu item; both toggle the button's check
            // state.
            editor.btnSnapToGrid.Checked = !editor.btnSnapToGrid.Checked;
            gizmo.SnapToGrid = editor.btnSnapToGrid.Checked;
        }

        /// <summary>
        /// Whether you want the gizmo to rotate relative to its submeshes or the object
        /// </summary>
        private void cbOrigin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 selects world origin.
            gizmo.Transforms.WorldOrigin = editor.cbOrigin.SelectedIndex == 0;
        }

        /// <summary>
        /// While rotating an object whether you want to rotate it per object or as a group
        /// </summary>
        private void cbRotationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 rotates each object about itself; other indices rotate the selection as a
            // group.
            gizmo.Transforms.RotatePerObject = editor.cbRotationMode.SelectedIndex == 0;
        }

        /// <summary>
        /// Sets the gizmo to the scale function
        /// </summary>
        private void btnScale_Click(object sender, EventArgs e)
        {

            // Keeps exactly one mode button checked; clicking the current mode does nothing.
            if (gizmo.GizmoMode != GizmoMode.Scale)
            {
                editor.btnScale.Checked = true;
                editor.btnRotate.Checked = false;
                editor.btnTranslate.Checked = false;

                gizmo.GizmoMode = GizmoMode.Scale;
            }
        }

        /// <summary>
        /// Sets the gizmo to the rotation function
        /// </summary>
        private void btnRotate_Click(object sender, EventArgs e)
        {
            if (gizmo.GizmoMode != GizmoMode.Rotate)
            {
                editor.btnRotate.Checked = true;
                editor.btnTranslate.Checked = false;
                editor.btnScale.Checked = false;

                gizmo.GizmoMode = GizmoMode.Rotate;
            }
        }

        /// <summary>
        /// Sets the gizmo to the translation function
        /// </summary>
        private void btnTranslate_Click(object sender, EventArgs e)
        {
            if (gizmo.GizmoMode != GizmoMode.Translate)
            {
                editor.btnTranslate.Checked = true;
                editor.btnRotate.Checked = false;
                editor.btnScale.Checked = false;

                gizmo.GizmoMode = GizmoMode.Translate;
            }
        }

        /// <summary>
        /// Imports an asset into the XNA content project
        /// </summary>
        private void btnAddAsset_Click(object sender, EventArgs e)
        {
            // The import folder comes from the selection: a folder node, or a nested asset's
            // parent folder. A root-level asset or no selection falls back to Models.
            if (editor.tvAssets.SelectedNode != null && (editor.tvAssets.SelectedNode.Tag == null 
                || editor.tvAssets.SelectedNode.Parent != null))
            {
                TreeNode theTreeNode = editor.tvAssets.SelectedNode;

                if (theTreeNode.Tag != null)
                {
                    theTreeNode = theTreeNode.Parent;
                }
                baseImportPath = theTreeNode.Text;

                // Walks up to the root, joining node texts: asset Oak under Models > Trees gives
                // Models\Trees.
                while (theTreeNode.Parent != null)
                {
                    baseImportPath = Path.Combine(theTreeNode.Parent.Text, baseImportPath);
                    theTreeNode = theTreeNode.Parent;
                }
            }
            else
            {
                baseImportPath = "Models";
            }

            editor.AddAssetForm.BaseImportPath = baseImportPath;

            if (editor.AddAssetForm.ShowDialog() == DialogResult.OK)
            {
                editor.tvAssets.Enabled = false;
                editor.btnAddAsset.Enabled = ButtonEnabled.False;
                editor.btnRemoveAsset.Enabled = ButtonEnabled.False;
                // A new loading form is created for each import, so the handlers below attach to a
                // fresh worker each time.
                loadingForm = new LoadingForm();
                loadingForm.Show();

                loadingForm.backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
                loadingForm.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

                // The first list holds relative names and the second the full source paths;
                // entries pair up by index.
                List<string>[] args = { editor.AddAssetForm.FilePaths, editor.AddAssetForm.FullFilePaths };
                loadingForm.backgroundWorker.RunWorkerAsync(args);
            }
        }

        /// <summary>
        /// Runs on the UI thread after the worker finishes; a null result leaves the tree
        /// unchanged.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
                PopulateTreeView(editor.tvAssets, e.Result as List<string>, Path.DirectorySeparatorChar);

            loadingForm.Close();
            loadingForm.Dispose();

            editor.tvAssets.Enabled = true;
            editor.btnAddAsset.Enabled = ButtonEnabled.Container;
            editor.btnRemoveAsset.Enabled = ButtonEnabled.Container;
        }

        /// <summary>
        /// Runs on the worker thread: copies each file into the content folder, queues it for
        /// building, builds the batch and either loads the new models or deletes the copied
        /// sources.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string>[] args = e.Argument as List<string>[];
            List<string> importedPaths = new List<string>();
            string finalPath = Path.Combine(EditorGlobals.ContentPath, baseImportPath);

            for (int i = 0; i < args[0].Count; i++)
            {
                string filePath = args[1][i];
                string fileName = args[0][i];
                string assetName = Path.GetFileNameWithoutExtension(filePath);

                if (!Directory.Exists(finalPath))
                {
                    Directory.CreateDirectory(finalPath);
                }

                string modelPath = Path.Combine(finalPath, fileName + Path.GetExtension(filePath));

                // A file already present is reported and skipped; it is neither copied nor built.
                if (!File.Exists(modelPath))
                {
                    if (!Directory.Exists(Path.GetDirectoryName(modelPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(modelPath));
                    }
                    File.Copy(filePath, modelPath);

                }
                else
                {
                    MessageBox.Show(assetName + " already exists in the Model folder");
                    continue;
                }

                string modelName = Path.Combine(baseImportPath, fileName);

                importedPaths.Add(modelName);
                // Each model is built with the EngineModelProcessor content processor.
                contentBuilder.Add(filePath, modelName, null, "EngineModelProcessor");

                // Reports progress as a percentage plus one: four files report 1, 26, 51 and 76.
                loadingForm.backgroundWorker.ReportProgress((int)(((float)i / (float)args[0].Count) * 100) + 1);
            } 

            // A non-empty result is the build's error text.
            string error = contentBuilder.Build(baseImportPath);

            if (!string.IsNullOrEmpty(error))
            {
                foreach (var item in importedPaths)
                {
                    var s = item;

                    // Recovers each source's extension by matching the imported name back to its
                    // index in the relative list.
                    string finalName = Path.Combine(EditorGlobals.ContentPath, s) + Path.GetExtension(args[1][args[0].IndexOf(Path.GetFileName(s))]);

                    if (File.Exists(finalName))
                    {
                        File.Delete(finalName);
                    }
                }
                // The controls belong to the editor's thread, not this worker's.
                editor.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(error, "Error");
                    editor.Cursor = Cursors.Arrow;
                    editor.tvAssets.Enabled = true;
                    editor.btnAddAsset.Enabled = ButtonEnabled.Container;
                    editor.btnRemoveAsset.Enabled = ButtonEnabled.Container;
                });
            }
            else
            {
                // New models are loaded from the build output and their paths returned for the
                // tree.
                modelManager.LoadModelsFromDirectory(contentBuilder.OutputDirectory, loadingForm.backgroundWorker);

                e.Result = importedPaths;
            }
        }

        /// <summary>
        /// Remove an asset along with any of it's folders
        /// </summary>
        private void btnRemoveAsset_Click(object sender, EventArgs e)
        {
            // Several selected nodes are removed from last to first.
            if (editor.tvAssets.SelectedNode == null)
            {
                return;
            }
            else if (editor.tvAssets.SelectedNodes.Count == 1)
            {

                TreeNode theTreeNode = editor.tvAssets.SelectedNode;
                RemoveAsset(theTreeNode);
            }
            else
            {
                for (int i = editor.tvAssets.SelectedNodes.Count - 1; i >= 0; i--)
                {
                    RemoveAsset(editor.tvAssets.SelectedNodes[i]);
                }
            }
        }

        /// <summary>
        /// Removes the asset itself along with its content and texture folders
        /// </summary>
        private void RemoveAsset(TreeNode selectedItem)
        {
            // Folders are removed recursively and their directories deleted once empty. An asset
            // deletes its source model, its content item and any textures no other model still
            // uses, then leaves ModelManager and the tree.
            if (selectedItem.Tag == null)
            {
                // Each recursive call removes its node, except for an asset whose source file is
                // missing; kept counts those, and the folder stays when any is left.
                int kept = 0;
                while (selectedItem.Nodes.Count > kept)
                {
                    if (selectedItem.Nodes[kept] != null)
                    {
                        TreeNode node = selectedItem.Nodes[kept];
                        RemoveAsset(node);
                        if (node.Parent == selectedItem)
                            kept++;
                    }
                    else
                    {
                        selectedItem.Nodes.RemoveAt(kept);
                    }
                }
                if (kept > 0)
                    return;

                string path = Path.Combine(EditorGlobals.ContentPath, selectedItem.FullPath);
                // Directory.Delete without recursion only runs when the folder holds no files.
                if(Directory.GetFiles(path).Length<=0)
                    Directory.Delete(path);

                selectedItem.Remove();
            }
            else
            {
                // Tag is the content-relative model path without extension.
                string sourcePath = Path.Combine(EditorGlobals.ContentPath, selectedItem.Tag as string);
                string sourceDir = Path.GetDirectoryName(selectedItem.Tag as string);
                string fileName = Path.GetFileNameWithoutExtension(sourcePath);
                string contentPath = Path.Combine(sourceDir, fileName);
                string formatter = "";
                // The source is expected as .x or .fbx; with neither, the node and files stay,
                // which the folder case counts as kept.
                if (File.Exists(sourcePath + ".x"))
                {
                    formatter = ("." + "x");
                }
                else if (File.Exists(sourcePath + ".fbx"))
                {
                    formatter = ("." + "fbx");
                }
                else
                {
                    return;
                }

                EditorGlobals.RemoveContentItem(contentPath, formatter);

                File.Delete(sourcePath + formatter);

                List<string> texturePaths = new List<string>();

                // Collects the full paths of textures used by every other model.
                foreach (var model in modelManager.Models.Keys)
                {
                    if (contentPath == model)
                        continue;

                    ModelInformation modelInfo = modelManager.Models[model].Tag as ModelInformation;

                    string directory = Path.GetDirectoryName(model);

                    foreach (string relativePath in modelInfo.RelativeTexturePaths)
                    {
                        string currentRelativePath = relativePath;
                        string currentFullPath = Path.GetFullPath(Path.Combine(EditorGlobals.ContentPath, directory, currentRelativePath));

                        if (!texturePaths.Contains(currentFullPath))
                        {
                            texturePaths.Add(currentFullPath);
                        }
                    }
                }

                ModelInformation origModelInfo = modelManager.Models[contentPath].Tag as ModelInformation;

                foreach (string relativePath in origModelInfo.RelativeTexturePaths)
                {
                    string currentRelativePath = relativePath;
                    string directory = Path.GetDirectoryName(contentPath);
                    string currentFullPath = Path.GetFullPath(Path.Combine(EditorGlobals.ContentPath, directory, currentRelativePath));

                    // A texture used only by this model is deleted: if Oak and Pine share bark.png
                    // but only Oak uses leaf.png, only leaf.png goes.
                    if (!texturePaths.Contains(currentFullPath))
                    {
                        File.Delete(currentFullPath);
                    }
                }

                // The model is removed from the manager only after its files are deleted.
                modelManager.RemoveModel(contentPath);

                selectedItem.Remove();
            }
        }
        #endregion

        private void tvAssets_NodeMouseClick(object sender, TreeViewEventArgs e)
        {
            TreeNode selectedNode = editor.tvAssets.SelectedNode;
           
            if (selectedNode == null || editor.tvAssets.SelectedNodes.Count == 0)
            {   
                editor.previewControl.ModelName = string.Empty;
            }
            else
            {
                // Folder nodes have a null Tag, so the preview is cleared for them too.
                editor.previewControl.ModelName = selectedNode.Tag as string;
            }
        }

        private void tvAssets_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = editor.tvAssets.SelectedNode;

            // Clearing on mouse-up covers clicks that leave no node selected.
            if (selectedNode == null)
            {
                editor.previewControl.ModelName = string.Empty;
            }
        }

        private void perlinToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The two menu items for each generator differ only in the boolean passed.
            EngineGlobals.Scene.HeightMap.RandomizeHeight(GenerationType.Perlin, true);
        }

        private void perlinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EngineGlobals.Scene.HeightMap.RandomizeHeight(GenerationType.Perlin, false);
        }

        private void randomToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            EngineGlobals.Scene.HeightMap.RandomizeHeight(GenerationType.Random, true);
        }

        private void randomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EngineGlobals.Scene.HeightMap.RandomizeHeight(GenerationType.Random, false);
        }

        private void smoothHeightMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (NumericEntryForm vForm = new NumericEntryForm())
            {
                vForm.lblText.Text = "Number of Passes";
                vForm.tbValue.Minimum = 1;
                vForm.tbValue.Maximum = 100;

                if (vForm.ShowDialog() == DialogResult.OK)
                {
                    // Runs the smoothing pass the requested number of times, from 1 to 100.
                    for (int i = 0; i < (int)vForm.tbValue.Value; i++)
                    {
                        EngineGlobals.Scene.HeightMap.SmoothHeightMap();
                    }
                }
            }
        }

        private void generateColourMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EngineGlobals.Scene.HeightMap.GenerateColorMap();
        }

        private void tbCursorStrength_ValueChanged(object sender, EventArgs e)
        {
            // Spinner values are truncated to whole numbers for the brush.
            EngineGlobals.Scene.HeightMap.CursorStrength = (int)editor.tbCursorStrength.Value;
        }

        private void tbCursorSize_ValueChanged(object sender, EventArgs e)
        {
            EngineGlobals.Scene.HeightMap.CursorSize = (int)editor.tbCursorSize.Value;
        }

        private void tbMaxHeight_ValueChanged(object sender, EventArgs e)
        {
            // The new maximum height is applied, the terrain marked changed and both textures
            // rebuilt immediately.
            EngineGlobals.Scene.HeightMap.UpdateMaxHeight((float)editor.tbMaxHeight.Value);
            terrainChangesMade = true;
            changesMade = true;
            scene.HeightMap.UpdateHeightTexture();
            scene.HeightMap.UpdateColorTexture(true);
        }

        #region View Methods

        public SceneEditor.UI.Editor EditorForm
        {
            // Gives callers access to the WinForms window hosting the viewport.
            get { return editor; }
        }
        #endregion

        #region Form Events 

        /// <summary>
        /// Stores the current property values when another property is selected
        /// </summary>
        private void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            // Old values are recaptured only when the selection moves to a different property or
            // to or from a row without a descriptor, so a nested row of the same property keeps
            // the snapshot.
            if (e.NewSelection.PropertyDescriptor == null || e.OldSelection == null || e.OldSelection.PropertyDescriptor == null
                || e.NewSelection.PropertyDescriptor.Name != e.OldSelection.PropertyDescriptor.Name)
            {
                SetOldValues();
            }
        }

        /// <summary>
        /// Executed where an item in the assets property grid is changed
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            GridItem gridItem = e.ChangedItem;
            // The action is keyed by the top-level property, matching the values SetOldValues
            // stored.
            GridItem rootItem = GetRootGridItem(e.ChangedItem);
            string propertyName = rootItem.PropertyDescriptor.Name;

            // Position, rotation or scale edits move the objects, so the gizmo bounds are
            // refreshed.
            gizmo.Transforms.UpdateBounds();

            editor.Viewport.Focus();

            // The snapshot taken before the edit becomes the undo data.
            undoActions.Push(new EditPropertyAction(gizmo.Transforms.Objects.ToArray(), oldValues, propertyName));
        }

        /// <summary>
        /// Prompt to save before closing
        /// </summary>
        private void editor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no unsaved changes the window closes without asking.
            if (!changesMade && !terrainChangesMade && !colorMapChangesMade)
            {
                return;
            }

            // PromptSaveChanges returns true on Cancel, which keeps the window open.
            e.Cancel = PromptSaveChanges();
        }

        /// <summary>
        /// Open the About box
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the About box without blocking.
            AboutBox ab = new AboutBox();
            ab.Show();
        }

        private void tsPreferences_Click(object sender, EventArgs e)
        {
            ViewSettingsForm viewSettings = new ViewSettingsForm();
        }

        /// <summary>
        /// Open the preferences form
        /// </summary>
        private void tsOptions_Click(object sender, EventArgs e)
        {
            // Fills the dialog from current preferences, applies accepted values to the grid,
            // gizmo and camera, and saves them.
            if (preferences == null) preferences = new PreferencesForm();

            preferences.tbLineCount.Value = (decimal)Preferences.Default.GridLineCount;
            preferences.tbSpacing.Value = (decimal)(Preferences.Default.GridSpacing);
            preferences.cbShowGrid.Checked = Preferences.Default.GridVisible;

            byte r = Preferences.Default.GridColor.R;
            byte g = Preferences.Default.GridColor.G;
            byte b = Preferences.Default.GridColor.B;

            // The grid color is shown fully opaque.
            preferences.btnColor.SelectedColor = System.Drawing.Color.FromArgb(255, r, g, b);

            preferences.tbSpeed.Value = (decimal)camera.Speed;

            if (preferences.ShowDialog() == DialogResult.OK)
            {
                gridLines = (int)preferences.tbLineCount.Value;
                // Spacing is truncated to a whole number, so 12.5 becomes 12.
                gridSpacing = (int)preferences.tbSpacing.Value;
                gizmo.GridSpacing = gridSpacing;

                r = preferences.btnColor.SelectedColor.R;
                g = preferences.btnColor.SelectedColor.G;
                b = preferences.btnColor.SelectedColor.B;

                Microsoft.Xna.Framework.Color c = new Microsoft.Xna.Framework.Color(r, g, b);

                // Rebuilds the grid geometry with the new values.
                InitializeGrid(gridSpacing, gridLines, c);
                camera.Speed = (float)preferences.tbSpeed.Value;

                Preferences.Default.GridLineCount = gridLines;
                Preferences.Default.GridSpacing = (int)gridSpacing;
                Preferences.Default.GridColor = c;
                Preferences.Default.GridVisible = preferences.cbShowGrid.Checked;
                Preferences.Default.CameraSpeed = camera.Speed;

                // Persisted so the next start-up uses the same grid and speed.
                Preferences.Default.Save();
            }
        }

        /// <summary>
        /// Toggles between cameras
        /// </summary>
        private void btnCameras_ButtonClick(object sender, EventArgs e)
        {
            // Switches to whichever camera is not currently checked; the sender argument is not
            // read by either handler.
            if (editor.tsMaya.Checked)
                tsFirstPerson_Click(placingObjects, e);
            else if (editor.tsFirstPerson.Checked)
                tsMaya_Click(placingObjects, e);
        }

        /// <summary>
        /// Switch to the maya camera
        /// </summary>
        private void tsMaya_Click(object sender, EventArgs e)
        {
            // Does nothing when the Maya camera is already active.
            if (editor.tsMaya.Checked)
                return;

            editor.tsMaya.Checked = true;
            editor.tsFirstPerson.Checked = false;

            // This cast requires the current camera to be a first-person Camera. Its yaw becomes
            // the orbit angle; its pitch (above the horizon) plus a quarter turn becomes the yaw,
            // the angle of the orbit position from straight above the pivot, so the view stays.
            float theYaw = (camera as Camera).Yaw;
            float thePitch = (camera as Camera).Pitch;

            // Position, forward direction and speed carry over to the new camera.
            camera = new MayaStyleCamera(camera.Position, camera.Forward, camera.Speed);
            (camera as MayaStyleCamera).HorizontalAngle = theYaw;
            (camera as MayaStyleCamera).Yaw = MathHelper.PiOver2 + thePitch;

            EngineGlobals.Camera = camera;

            // The camera was replaced first, so if this assignment raises PropertyChanged,
            // Default_PropertyChanged finds the right type and keeps it.
            Preferences.Default.MouseControls = true;
            Preferences.Default.Save();
        }

        /// <summary>
        /// Switch to the first person camera
        /// </summary>
        private void tsFirstPerson_Click(object sender, EventArgs e)
        {
            // Does nothing when the first-person camera is already active.
            if (editor.tsFirstPerson.Checked)
                return;

            editor.tsFirstPerson.Checked = true;
            editor.tsMaya.Checked = false;

            Vector3 theForward = camera.Forward;

            // The new camera keeps position and speed and is turned to face the old forward
            // direction.
            camera = new Camera(camera.Position, camera.Speed);
            (camera as Camera).ChangeDirection(theForward);

            EngineGlobals.Camera = camera;

            // Saved so the editor starts with this camera next time.
            Preferences.Default.MouseControls = false;
            Preferences.Default.Save();
        }

        /// <summary>
        /// Centers the camera on the selected objects
        /// </summary>
        private void btnCenterCamera_Click(object sender, EventArgs e)
        {
            // Frames the selection the same way ViewScene frames the whole scene; radius 50 gives
            // a distance of about 130.7.
            if (!(gizmo.Transforms.Count > 0))
                return;

            BoundingSphere theBoundingSphere = 
                BoundingSphere.CreateFromBoundingBox(gizmo.Transforms.Bounds);

            // Starts at the selection centre, then backs away along the current view direction.
            camera.Position = theBoundingSphere.Center;

            float halfFieldOfView = MathHelper.ToRadians(45.0f) / 2.0f;

            float distance = theBoundingSphere.Radius / (float)Math.Sin(halfFieldOfView);

            Vector3 forward = -camera.Forward;

            camera.Position += forward * distance;

            if (camera is MayaStyleCamera)
            {
                (camera as MayaStyleCamera).Zoom = distance;
            }

            Vector3 direction = (theBoundingSphere.Center - camera.Position);
            direction.Normalize();

            if (camera is Camera)
            {
                // A first-person camera takes a direction, the Maya camera a pivot point.
                camera.ChangeDirection(direction);
            }
            else if (camera is MayaStyleCamera)
            {
                camera.ChangeDirection(theBoundingSphere.Center);
            }

            editor.Viewport.Select();
        }

        /// <summary>
        /// Create a new scene
        /// </summary>
        private void tsNewScene_Click(object sender, EventArgs e)
        {
            // Asks for a non-empty name, offers to save the current scene, then clears and saves
            // an empty scene under Scenes and registers it in the content project.
            TextEntryForm theTextEntrForm = new TextEntryForm();
            theTextEntrForm.Text = "Choose a name for your scene";
            theTextEntrForm.lblText.Text = "Name";

            bool isInvalid = false;

            // The dialog repeats until a non-empty name is entered or it is cancelled.
            while (!isInvalid)
            {
                DialogResult theDialogObject = theTextEntrForm.ShowDialog();
                if (theDialogObject != DialogResult.OK)
                {
                    return;
                }
                
                if ((!string.IsNullOrEmpty(theTextEntrForm.tbText.Text)))
                {
                    isInvalid = true;
                }
            }

            // PromptSaveChanges returns true on Cancel, which keeps the current scene.
            if (PromptSaveChanges())
            {
                return;
            }

            string directory = EditorGlobals.ContentPath;

            directory = Path.Combine(directory, "Scenes");

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // New scenes always live under Scenes in the content folder with the .scn extension.
            string thePath = Path.Combine(directory, theTextEntrForm.tbText.Text + ".scn");

            if (File.Exists(thePath))
            {
                DialogResult result = MessageBox.Show(
                    "A scene at this location already exists, do you want to ovewrite it?",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            // History is cleared so undo cannot reach objects from the previous scene.
            undoActions.Clear();
            redoActions.Clear();

            gizmo.Transforms.Clear();
            UpdateTerrainTab(false);
            // Clears the existing Scene instance, so its ObjectRenamed subscription is kept.
            scene.Clear();
            // The empty scene is written at once, so the file exists before anything is added.
            scene.Save(thePath);
            scenePath = thePath;

            SetUpObjectTree();
            // Flags are reset after the clears and save above, leaving the new scene clean.
            changesMade = terrainChangesMade = colorMapChangesMade = false;
            editor.Text = Path.GetFileNameWithoutExtension(thePath);

            AddSceneToContentProject(thePath);
        }

        /// <summary>
        /// Open an existing scene
        /// </summary>
        private void tsOpenScene_Click(object sender, EventArgs e)
        {
            // Lists scenes found under the content path.
            SceneForm openForm = new SceneForm(EditorGlobals.ContentPath);

            if (openForm.ShowDialog() == DialogResult.OK)
            {
                // The save prompt comes after a scene is chosen; Cancel keeps the current scene.
                if (PromptSaveChanges())
                {
                    return;
                }

                undoActions.Clear();
                redoActions.Clear();

                gizmo.Transforms.Clear();
                // Loads into the existing Scene instance.
                scene.Load(openForm.ScenePath);
                scenePath = openForm.ScenePath;

                if (scene.HeightMap != null)
                {
                    // A loaded height map needs its change events hooked up again.
                    scene.HeightMap.HeightMapChanged += HeightMap_TextureChanged;
                    scene.HeightMap.ColorMapChanged += HeightMap_ColorMapChanged;
                    UpdateTerrainTab(true);
                }
                else
                {
                    UpdateTerrainTab(false);
                }

                SetUpObjectTree();
                // The freshly loaded scene starts clean.
                changesMade = terrainChangesMade = colorMapChangesMade = false;
                editor.Text = Path.GetFileNameWithoutExtension(scenePath);
            }
        }

        /// <summary>
        /// Call save with the current save path
        /// </summary>
        private void tsSaveScene_Click(object sender, EventArgs e)
        {
            // A scene without a file path falls through to Save As.
            if (string.IsNullOrEmpty(scenePath))
            {
                tsSaveSceneAs_Click(sender, e);
            }
            else
            {
                scene.Save(scenePath);
                // Scene changes are cleared before the terrain and color prompts, which save
                // separate files.
                changesMade = false;

                if (terrainChangesMade)
                {
                    DialogResult result = MessageBoxHelper.ShowSaveTerrainChanges();

                    if (result == DialogResult.Yes)
                    {
                        SaveHeightmap(sender, e);
                    }
                }

                if (colorMapChangesMade)
                {
                    DialogResult result = MessageBoxHelper.ShowSaveColorMapChanges();

                    if (result == DialogResult.Yes)
                    {
                        SaveColorMap(sender, e);
                    }
                }

                // The title is reset to the scene name only if it carries the unsaved star.
                if (editor.Text.Contains("*"))
                {
                    editor.Text = Path.GetFileNameWithoutExtension(scenePath);
                }
            }
        }

        /// <summary>
        /// Open a save file dialog and save the scene to the specified file
        /// </summary>
        private void tsSaveSceneAs_Click(object sender, EventArgs e)
        {
            // Writes the scene to a chosen .scn file, then offers to save terrain and color maps;
            // cancelling the dialog changes nothing.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".scn";
            sfd.AddExtension = true;
            sfd.OverwritePrompt = true;
            sfd.SupportMultiDottedExtensions = false;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                scene.Save(sfd.FileName);
                // The new path is kept so later Saves write to it directly.
                scenePath = sfd.FileName;
            }
            else
            {
                return;
            }

            if (terrainChangesMade)
            {
                DialogResult result = MessageBoxHelper.ShowSaveTerrainChanges();

                if (result == DialogResult.Yes)
                {
                    SaveHeightmap(sender, e);
                }
            }

            if (colorMapChangesMade)
            {
                DialogResult result = MessageBoxHelper.ShowSaveColorMapChanges();

                if (result == DialogResult.Yes)
                {
                    SaveColorMap(sender, e);
                }
            }

            changesMade = false;
            if (editor.Text.Contains("*"))
                editor.Text = Path.GetFileNameWithoutExtension(scenePath);
        }

        /// <summary>
        /// Save changes and open the content selection form
        /// </summary>
        private void tsSwitchProject_Click(object sender, EventArgs e)
        {
            // The project dialog is shown first; cancelling it keeps the current project.
            if (splash.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A Cancel in the save prompt keeps the current project.
            if (PromptSaveChanges())
            {
                return;
            }

            undoActions.Clear();
            redoActions.Clear();
            changesMade = terrainChangesMade = colorMapChangesMade = false;

            // Re-runs the whole set-up: relinks the project, reloads models, recreates camera and
            // scene and rebuilds both trees; event subscriptions from SetUpEventHandlers remain in
            // place.
            InitializeEditor();
        }

        /// <summary>
        /// Duplicate the selected objects and set the selection to the new copies
        /// </summary>
        private void tsDuplicateObjects_Click(object sender, EventArgs e)
        {
            // Copies each selected object under a fresh name and makes the copies the selection.
            if (gizmo.Transforms.Count > 0)
            {
                BaseObject[] objects = new BaseObject[gizmo.Transforms.Count];

                for (int i = 0; i < gizmo.Transforms.Count; i++)
                {
                    string s = gizmo.Transforms.Objects[i];
                    BaseObject selectedObject = scene.GetBaseObject(s);
                    // Copies are named after the model file, not the source object: Oak becomes
                    // Oak_1 when Oak exists.
                    string name =Path.GetFileName(selectedObject.ModelPath);
                    name = CheckName(name);
                    BaseObject b = new BaseObject(name, modelManager.Models[selectedObject.ModelPath]);
                    b.Position = selectedObject.Position;
                    b.Rotation = selectedObject.Rotation;
                    b.Scale = selectedObject.Scale;
                    // Position, rotation, scale, vertices, model path and terrain placement are
                    // carried over; the group path is not, so copies go under Objects.
                    b.Vertices = selectedObject.Vertices;
                    b.ModelPath = selectedObject.ModelPath;
                    b.PlaceOnTerrain = selectedObject.PlaceOnTerrain;
                    scene.Add(name, b);
                    objects[i] = b;
                    AddObjectToTree(name, "Objects");
                    // Swaps the selection entry at this index for the copy, so the loop leaves the
                    // copies selected.
                    gizmo.Transforms.ChangeName(i, b.Name);
                    SelectionChanged();
                }

                // All copies are recorded as one action, so one undo removes them together.
                undoActions.Push(new AddObjectAction(objects));
            }
        }

        /// <summary>
        /// Switch the main view to solid rendering
        /// </summary>
        private void tsSolid_Click(object sender, EventArgs e)
        {
            // Only updates the menu checks; Draw reads them to pick the rasterizer state.
            if (editor.tsSolid.Checked)
                return;
            editor.tsSolid.Checked = true;
            editor.tsWire.Checked = false;
        }

        /// <summary>
        /// Switch the main view to wireframe rendering
        /// </summary>
        private void tsWire_Click(object sender, EventArgs e)
        {
            if (editor.tsWire.Checked)
                return;
            editor.tsWire.Checked = true;
            editor.tsSolid.Checked = false;
        }

        /// <summary>
        /// Select an object from the tree view
        /// </summary>
        private void tvObjects_SelectObject(object sender, MouseEventArgs e)
        {
            // Left and right clicks both rebuild the selection from the tree first.
            HandleNodeLeftClick();

            // Right-clicking a single node in the Objects hierarchy opens the add-group menu,
            // remembering the node in the menu's Tag.
            if (e.Button == MouseButtons.Right && editor.tvObjects.SelectedNodes.Count == 1)
            {
                bool isChild = IsNodeChildOfObjects(editor.tvObjects.SelectedNode);
                if (isChild)
                {
                    editor.AddObjectGroupMenu.Tag = editor.tvObjects.SelectedNode;
                    editor.AddObjectGroupMenu.Show(editor.tvObjects, e.Location);
                }
            }

        }

        /// <summary>
        /// True for the node named Objects or any node below it; matching is by text.
        /// </summary>
        private bool IsNodeChildOfObjects(TreeNode node)
        {
            bool  result = node.Text == "Objects";

            TreeNode p = node.Parent;

            while (p != null && !result)
            {
                if (p.Text == "Objects")
                {
                    result = true;
                }
                p = p.Parent;
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the gizmo selection from the tree's selected nodes. It ends with an empty
        /// selection when the focused node is outside Objects or is a group; unlike
        /// SelectionChanged, it updates only the property grid.
        /// </summary>
        protected void HandleNodeLeftClick()
        {
            gizmo.Transforms.Clear();

            if (editor.tvObjects.SelectedNodes.Count > 0)
            {
                if (!IsNodeChildOfObjects(editor.tvObjects.SelectedNode))
                {
                    return;
                }
                if (editor.tvObjects.SelectedNode.ImageIndex == 0)
                {
                    return;
                }

                foreach (var item in editor.tvObjects.SelectedNodes)
                {
                    // Object names come from node text, which matches scene names.
                    gizmo.Transforms.Add(item.Text);
                }

                BaseObject selectedObject = scene.GetBaseObject(editor.tvObjects.SelectedNode.Text);

                // One object is shown directly, several as a multi-object grid.
                if (gizmo.Transforms.Count == 1)
                {
                    editor.propertyGrid.SelectedObject = selectedObject;

                }
                else
                {
                    object[] objects = new object[gizmo.Transforms.Count];

                    for (var i = 0; i < gizmo.Transforms.Count; i++)
                        objects[i] = scene.GetBaseObject(gizmo.Transforms.Objects[i]);

                    editor.propertyGrid.SelectedObjects = objects;
                }
            }
        }
        

        /// <summary>
        /// Select all of the objects within the scene
        /// </summary>
        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            gizmo.Transforms.Clear();

            // Every scene object is selected by name, then the tree and grid are synced.
            foreach (var item in scene.ObjectNames)
            {
                gizmo.Transforms.Add(item);
            }

            SelectionChanged();
        }

        /// <summary>
        /// Hide the scene tab
        /// </summary>
        private void btnHideScene_Click(object sender, EventArgs e)
        {
            // Hiding a page and narrowing the panel to 30 pixels collapses it.
            editor.toolControl.TabPages[0].Hide();
            editor.toolControl.Width = 30;
        }

        /// <summary>
        /// Hide the Models tab
        /// </summary>
        private void btnHideModels_Click(object sender, EventArgs e)
        {
            editor.toolControl.TabPages[1].Hide();
            editor.toolControl.Width = 30;
        }

        /// <summary>
        /// Hide the Properties tab
        /// </summary>
        private void btnHideProperties_Click(object sender, EventArgs e)
        {
            editor.toolControl.TabPages[2].Hide();
            editor.toolControl.Width = 30;
        }

        /// <summary>
        /// Widen the tool panel back to its normal state
        /// </summary>
        private void toolControl_MouseClick(object sender, MouseEventArgs e)
        {
            // A width of exactly 30 marks the panel as collapsed; clicking a tab header then
            // restores the 292-pixel width and shows that page.
            for (int i = 0; i < editor.toolControl.TabCount; i++)
            {
                if (editor.toolControl.GetTabRect(i).Contains(e.X, e.Y)) 
                {
                    if (editor.toolControl.Width == 30)
                    {
                        editor.toolControl.Width = 292;
                        editor.toolControl.TabPages[i].Show();
                        break;
                    }
                }
            }
        }
      
        private void Default_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Swaps the camera only when the preference and current camera type disagree; position
            // and speed are kept.
            if (e.PropertyName == "MouseControls")
            {
                Vector3 theForward = camera.Forward;

                if (Preferences.Default.MouseControls && !(camera is MayaStyleCamera))
                    camera = new MayaStyleCamera(camera.Position, camera.Speed);
                else if (!Preferences.Default.MouseControls && !(camera is Camera))
                    camera = new Camera(camera.Position, camera.Speed);

                EngineGlobals.Camera = camera;
            }
        }
        #endregion

        #region Editor Stack Events

        private void undoActions_Changed(object sender, ChangedEventArgs e)
        {
            // Any change marks the scene dirty and adds a star to the title once.
            editor.btnUndo.Enabled = undoActions.Count > 0;
            changesMade = true;
            if (!editor.Text.Contains("*"))
                editor.Text += " * ";
            // A normal push clears the redo stack; undo and redo push with false so redo history
            // is kept.
            if (e.ClearList)
                redoActions.Clear();
        }

        private void redoActions_Changed(object sender, ChangedEventArgs e)
        {
            // Redo changes also mark the scene dirty.
            editor.btnRedo.Enabled = redoActions.Count > 0;
            changesMade = true;
            if (!editor.Text.Contains("*"))
                editor.Text += " * ";
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            // Redo from the menu is ignored while the button is disabled.
            if (!editor.btnRedo.Enabled)
                return;

            EditAction theEditAction = redoActions.Pop();

            if (theEditAction != null)
            {
                // After Redo the tree and gizmo are brought in line with the restored scene state.
                theEditAction.Redo();
                editor.propertyGrid.Refresh();

                if (theEditAction is MoveAction || theEditAction is RotateAction)
                {
                    gizmo.Transforms.UpdateBounds();
                }
                else if (theEditAction is RemoveObjectAction)
                {
                    RemoveObjectAction theRemoveObjectAction = (RemoveObjectAction)theEditAction;

                    editor.tvObjects.BeginUpdate();
                    foreach (BaseObject selectedObject in theRemoveObjectAction.Targets)
                    {
                        if (gizmo.Transforms.Objects.Contains(selectedObject.Name))
                        {
                            gizmo.Transforms.Remove(selectedObject.Name);
                        }

                        RemoveObjectFromTree(selectedObject);
                    }

                    editor.tvObjects.EndUpdate();
                }
                else if (theEditAction is AddObjectAction)
                {
                    AddObjectAction theAddObjectAction = (AddObjectAction)theEditAction;

                    editor.tvObjects.BeginUpdate();

                    foreach (BaseObject currentObject in theAddObjectAction.Targets)
                    {
                        AddObjectToTree(currentObject);
                    }

                    editor.tvObjects.EndUpdate();
                }
                // Pushing with false keeps the remaining redo history.
                undoActions.Push(theEditAction, false);
            }

            editor.btnRedo.Enabled = redoActions.Count != 0;
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            // Undo from the menu is ignored while the button is disabled.
            if (!editor.btnUndo.Enabled)
                return;

            EditAction theEditAction = undoActions.Pop();

            if (theEditAction != null)
            {
                theEditAction.Undo();
                editor.propertyGrid.Refresh();

                if (theEditAction is MoveAction || theEditAction is RotateAction)
                {
                    gizmo.Transforms.UpdateBounds();
                }
                else if (theEditAction is AddObjectAction)
                {
                    AddObjectAction theAddObjectAction = (AddObjectAction)theEditAction;

                    foreach (BaseObject selectedObject in theAddObjectAction.Targets)
                    {
                        if (gizmo.Transforms.Objects.Contains(selectedObject.Name))
                        {
                            gizmo.Transforms.Remove(selectedObject.Name);
                        }

                        RemoveObjectFromTree(selectedObject);
                    }
                }
                else if (theEditAction is RemoveObjectAction)
                {
                    RemoveObjectAction theRemoveObjectAction = (RemoveObjectAction)theEditAction;

                    foreach (BaseObject baseObject in theRemoveObjectAction.Targets)
                    {
                        AddObjectToTree(baseObject);
                    }
                }

                // The undone action becomes redoable; false keeps the undo stack's effect on redo
                // away.
                redoActions.Push(theEditAction, false);
            }

            editor.btnUndo.Enabled = undoActions.Count != 0;
        }
        #endregion

        #region RawInput Callback/Device Connections

        private void Viewport_SizeChanged(object sender, EventArgs e)
        {
            // The back buffer is resized to the viewport control and the device reset.
            PresentationParameters p = GraphicsDevice.PresentationParameters;
            p.BackBufferWidth = editor.Viewport.Width;
            p.BackBufferHeight = editor.Viewport.Height;

            GraphicsDevice.Reset(p);

            // The camera does not exist yet when the viewport first resizes during start-up.
            if (camera != null)
            {
                // Recomputes the projection for the new aspect ratio.
                camera.UpdateProjection();
            }
        }

        private void HandleDestroyed(object sender, EventArgs e)
        {
            // Destroying the window's handle ends the game loop.
            Game.Exit();
        }
        #endregion
    }
}
