/*
 * Builds the scene editor's main window. The viewport fills the left side, and a tab control
 * docked on the right holds the Scene tree, the Models tree with its preview, a property grid and
 * terrain controls, with a menu bar, main tool strip and status strip around them. Most controls
 * are public fields, so other code can attach handlers and read or write their values. This class
 * itself handles only a few events: exit, viewport focus, switching tabs from the Tools menu,
 * showing the rotation options, resizing the preview panel and saving preferences on close. The
 * constructor must run InitializeComponent before touching any control. Resizing is public and is
 * true between ResizeBegin and ResizeEnd.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing;
using SceneEngine;
using SceneEditor.Properties;

namespace SceneEditor.UI {
	/// <summary>
	/// Inherits KryptonForm, so the palette set on kryptonManager1 styles the window: Office 2010
	/// Silver, with Krypton form chrome turned off.
	/// </summary>
	public class Editor : KryptonForm{

        private System.Windows.Forms.ToolStripMenuItem tsTools;
        private System.Windows.Forms.ToolStripMenuItem tsClose;
        private System.Windows.Forms.ToolStripMenuItem tsFile;
        private System.Windows.Forms.ToolStripSeparator tsSeperator1;
        private System.Windows.Forms.MenuStrip menuStrip;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup3;
        private System.Windows.Forms.TabPage tabPage1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel background;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip tsMain;
        public System.Windows.Forms.ToolStripMenuItem tsSaveLevelAs;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        public System.Windows.Forms.ToolStripMenuItem tsNewLevel;
        public System.Windows.Forms.ToolStripMenuItem tsOpenLevel;
        public System.Windows.Forms.ToolStripMenuItem tsSaveLevel;
        /// <summary>
        /// Shared by tvObjects, which uses index 0 as its default image; the keys are "folder.png"
        /// at index 0 and "brick.png" at index 1.
        /// </summary>
        public System.Windows.Forms.ImageList controlIcons;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// Public so other code can write live values; the texts set at design time are only
        /// initial placeholders ("60" and "X : 0  Y : 0  Z : 0").
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel lblFPS;
        public System.Windows.Forms.ToolStripStatusLabel lblCameraPosition;
        private System.Windows.Forms.TabPage tabPage2;
        public ComponentFactory.Krypton.Toolkit.KryptonListBox kryptonListBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader3;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecAny buttonSpecAny1;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecAny buttonSpecAny2;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ToolStripMenuItem veiwToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem tsViewSelected;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckSet btnMenu;
        /// <summary>
        /// Both undo and redo buttons start disabled, so other code must enable them once there is
        /// something to undo or redo.
        /// </summary>
        public System.Windows.Forms.ToolStripButton btnUndo;
        public System.Windows.Forms.ToolStripButton btnRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripSeparator tsSeperator2;
        public System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem tsDuplicate;
        /// <summary>
        /// Docked Fill inside kryptonPanel2, so it takes whatever width toolControl (docked Right,
        /// 292 px) leaves. A click on it moves keyboard focus to it.
        /// </summary>
        public ViewportControl Viewport;
        public System.Windows.Forms.ToolStripMenuItem tsSwitchProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        public System.Windows.Forms.ToolStripButton newToolStripButton;
        public System.Windows.Forms.ToolStripButton openToolStripButton;
        public System.Windows.Forms.ToolStripButton saveToolStripButton;
        public System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        public System.Windows.Forms.ToolStripMenuItem tsOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup2;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup1;
        public System.Windows.Forms.TabPage tbScene;
        public System.Windows.Forms.TabPage tbModels;
        /// <summary>
        /// The order of its pages fixes the tab indices the Tools menu handlers rely on: 0 Scene, 1
        /// Models, 2 Properties, 3 Terrain. Reordering the Controls.Add calls changes what F1 to F3
        /// open.
        /// </summary>
        public System.Windows.Forms.CustomTabControl toolControl;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnHideScene;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnHideModels;
        private System.Windows.Forms.ToolStripMenuItem viewSceneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewModelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader2;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecAny buttonSpecAny3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        public System.Windows.Forms.ToolStripButton btnTranslate;
        public System.Windows.Forms.ToolStripButton btnRotate;
        public System.Windows.Forms.ToolStripButton btnScale;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        public System.Windows.Forms.ToolStripButton btnSnapToGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripSplitButton btnCameras;
        public System.Windows.Forms.ToolStripMenuItem tsFirstPerson;
        public System.Windows.Forms.ToolStripMenuItem tsMaya;
        public System.Windows.Forms.ToolStripButton btnViewSelected;
        /// <summary>
        /// Items are in the order Origin, Camera, Clicked, while its autocomplete list uses Origin,
        /// Clicked, Camera. Code that maps SelectedIndex to a mode must follow Items.
        /// </summary>
        public System.Windows.Forms.ToolStripComboBox cbPlacement;
        public System.Windows.Forms.ToolStripComboBox cbOrientation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Starts with the text "false"; other code is expected to overwrite it.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel lblPlacing;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        public System.Windows.Forms.ToolStripMenuItem tsSolid;
        public System.Windows.Forms.ToolStripMenuItem tsWire;
        private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripLabel lblGroup;
        /// <summary>
        /// These three, together with lblGroup and toolStripSeparator6, start hidden and are shown
        /// only while btnRotate is checked.
        /// </summary>
        public System.Windows.Forms.ToolStripLabel lblRotateOrigin;
        public System.Windows.Forms.ToolStripComboBox cbRotationMode;
        public System.Windows.Forms.ToolStripComboBox cbOrigin;
        /// <summary>
        /// Sorted and accepts drops; its SelectedNodes list is deserialized from the form's
        /// resources.
        /// </summary>
        public MultiSelectTreeview tvObjects;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnAddAsset;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnRemove;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnRemoveAsset;
        public System.Windows.Forms.TabPage tbProperties;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup3;
        public ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnHideProperties;
        /// <summary>
        /// Its toolbar and command pane are hidden, so only the property list shows.
        /// </summary>
        public System.Windows.Forms.PropertyGrid propertyGrid;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel7;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel22;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel18;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel23;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge40;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge41;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge42;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge43;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel20;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel16;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel21;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge36;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge37;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge38;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge39;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel18;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel14;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel19;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge32;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge33;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge34;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge35;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel16;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel11;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel17;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge24;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge29;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge30;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge31;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel24;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel20;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge23;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel13;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel15;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge7;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge8;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge21;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge22;
        private System.Windows.Forms.ToolStripMenuItem terrainToolStripMenuItem;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel23;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel22;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel21;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel24;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel28;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel27;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel26;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel25;
        /// <summary>
        /// Accepts 10 to 10000 and starts at 512.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown tbMaxHeight;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnClearHeightMap;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblHeightMap;
        public System.Windows.Forms.PictureBox pbHeightMap;
        /// <summary>
        /// A drop-down list of Texture 1 to Texture 4 (indices 0 to 3). The constructor gives it no
        /// selection, so SelectedIndex stays -1 until something sets it.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonComboBox tbTerrainTexture;
        /// <summary>
        /// Strength accepts 1 to 100 and starts at 20, with LargeChange and TickFrequency of 10.
        /// Cursor size has a minimum of 1 and starts at 2.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonTrackBar tbCursorStrength;
        public ComponentFactory.Krypton.Toolkit.KryptonTrackBar tbCursorSize;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnFlatten;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnSmooth;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnLower;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnPaint;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnRaise;
        /// <summary>
        /// Starts disabled, accepts 10 to 10000, and starts at 10.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown tbCellSize;
        /// <summary>
        /// Groups Raise, Lower, Smooth, Flatten, Paint and Ramp so that only one of them is checked
        /// at a time; Raise starts checked.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonCheckSet terrainTools;
        public System.Windows.Forms.ToolStripMenuItem generateColourMapToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem smoothHeightMapToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem generateNoiseToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem perlinToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem randomToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem overlayToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem perlinToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem randomToolStripMenuItem1;
        public System.Windows.Forms.TabPage tpTerrain;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnSaveHeightmap;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnRamp;
        public System.Windows.Forms.ToolStripMenuItem btnCreateSmallTerrain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        public System.Windows.Forms.ToolStripMenuItem btnCreateMediumTerrain;
        public System.Windows.Forms.ToolStripMenuItem btnCreateLargeTerrain;
        /// <summary>
        /// Starts disabled, which makes every terrain control inside it inert until some code sets
        /// Enabled. AutoScroll lets its 691 px of stacked sections scroll within the 632 px tab.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonPanel pnlTerrain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel10;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblColorMap;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel25;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge44;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge45;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge46;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge47;
        public System.Windows.Forms.PictureBox pbColorMap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        public System.Windows.Forms.ToolStripMenuItem tsSnapToGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        public System.Windows.Forms.ToolStripMenuItem tsTranslateTool;
        public System.Windows.Forms.ToolStripMenuItem tsRotateTool;
        public System.Windows.Forms.ToolStripMenuItem tsScaleTool;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnSaveColorMap;
        public MultiSelectTreeview tvAssets;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup2;
        public PreviewControl previewControl;
        public ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup5;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnClearColorMap;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnTerrainTexture4;
        public System.Windows.Forms.PictureBox pbTerrainTexture4;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnTerrainTexture3;
        public System.Windows.Forms.PictureBox pbTerrainTexture3;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnTerrainTexture2;
        public ComponentFactory.Krypton.Toolkit.KryptonButton btnTerrainTexture1;
        public System.Windows.Forms.PictureBox pbTerrainTexture1;
        /// <summary>
        /// UV scale inputs with four decimal places. The decimal minimum {1,0,0,262144} carries a
        /// scale of 4, so it is 0.0001; the maximum is 1000 and the start value is 10.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown tbTerrainTexture4;
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown tbTerrainTexture3;
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown tbTerrainTexture2;
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown tbTerrainTexture1;
        public System.Windows.Forms.PictureBox pbTerrainTexture2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        public System.Windows.Forms.ToolStripMenuItem btnRandomRotation;
        public System.Windows.Forms.ToolStripMenuItem btnRandomScale;
        public System.Windows.Forms.ToolStripMenuItem btnAddObjectGroup;
        /// <summary>
        /// Holds a single "Add Object Group" item; InitializeComponent assigns the menu to no
        /// control.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip AddObjectGroupMenu;
        public System.Windows.Forms.ToolStripControlHost keyframeDisplayHost;
        /// <summary>
        /// Set true by Editor_ResizeBegin and false by Editor_ResizeEnd, so it is true only while
        /// the user drags the window edge.
        /// </summary>
        public bool Resizing;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and owns the image list, both check
            // sets, the Krypton manager and the context menu. The null check covers a form
            // disposed before InitializeComponent ran.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form always releases its child
            // controls and window handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Editor));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Models");
            this.controlIcons = new System.Windows.Forms.ImageList(this.components);
            this.background = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.kryptonListBox1 = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.kryptonHeader3 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.buttonSpecAny1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.buttonSpecAny2 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.tsSeperator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMenu = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.kryptonHeader2 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.buttonSpecAny3 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.kryptonManager1 = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFPS = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCameraPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPlacing = new System.Windows.Forms.ToolStripStatusLabel();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.Viewport = new SceneEditor.UI.ViewportControl();
            this.toolControl = new System.Windows.Forms.CustomTabControl();
            this.tbScene = new System.Windows.Forms.TabPage();
            this.kryptonHeaderGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnHideScene = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnRemove = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tvObjects = new SceneEditor.UI.MultiSelectTreeview();
            this.tbModels = new System.Windows.Forms.TabPage();
            this.kryptonHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnHideModels = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnAddAsset = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnRemoveAsset = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tvAssets = new SceneEditor.UI.MultiSelectTreeview();
            this.kryptonHeaderGroup5 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup2 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.previewControl = new SceneEditor.UI.PreviewControl();
            this.tbProperties = new System.Windows.Forms.TabPage();
            this.kryptonHeaderGroup3 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnHideProperties = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.tpTerrain = new System.Windows.Forms.TabPage();
            this.kryptonPanel7 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlTerrain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel22 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnTerrainTexture4 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel18 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel23 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonBorderEdge40 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge41 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge42 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge43 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.pbTerrainTexture4 = new System.Windows.Forms.PictureBox();
            this.kryptonLabel28 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbTerrainTexture4 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonPanel20 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnTerrainTexture3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel16 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel21 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonBorderEdge36 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge37 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge38 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge39 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.pbTerrainTexture3 = new System.Windows.Forms.PictureBox();
            this.kryptonLabel27 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbTerrainTexture3 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonPanel18 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnTerrainTexture2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel14 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel19 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonBorderEdge32 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge33 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge34 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge35 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.pbTerrainTexture2 = new System.Windows.Forms.PictureBox();
            this.kryptonLabel26 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbTerrainTexture2 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonPanel16 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnTerrainTexture1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel17 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonBorderEdge24 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge29 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge30 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge31 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.pbTerrainTexture1 = new System.Windows.Forms.PictureBox();
            this.kryptonLabel25 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbTerrainTexture1 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonPanel24 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tbTerrainTexture = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.tbCursorStrength = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.tbCursorSize = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.btnRamp = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnFlatten = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnSmooth = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnLower = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnPaint = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnRaise = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonLabel24 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel23 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbCellSize = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel22 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel21 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbMaxHeight = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel20 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonBorderEdge23 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonPanel10 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnSaveColorMap = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnClearColorMap = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblColorMap = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel25 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonBorderEdge44 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge45 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge46 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge47 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.pbColorMap = new System.Windows.Forms.PictureBox();
            this.kryptonPanel13 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnSaveHeightmap = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnClearHeightMap = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblHeightMap = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel15 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonBorderEdge7 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge8 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge21 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge22 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.pbHeightMap = new System.Windows.Forms.PictureBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tsFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNewLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsOpenLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSwitchProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSaveLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSaveLevelAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.tsClose = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.veiwToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsViewSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsWire = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTools = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSceneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewModelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSnapToGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.tsTranslateTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRotateTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsScaleTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRandomScale = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRandomRotation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.terrainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateSmallTerrain = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateMediumTerrain = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateLargeTerrain = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.generateColourMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smoothHeightMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateNoiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perlinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.randomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perlinToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.randomToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCameras = new System.Windows.Forms.ToolStripSplitButton();
            this.tsFirstPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMaya = new System.Windows.Forms.ToolStripMenuItem();
            this.btnViewSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.btnTranslate = new System.Windows.Forms.ToolStripButton();
            this.btnRotate = new System.Windows.Forms.ToolStripButton();
            this.btnScale = new System.Windows.Forms.ToolStripButton();
            this.cbOrientation = new System.Windows.Forms.ToolStripComboBox();
            this.btnSnapToGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.lblGroup = new System.Windows.Forms.ToolStripLabel();
            this.cbRotationMode = new System.Windows.Forms.ToolStripComboBox();
            this.lblRotateOrigin = new System.Windows.Forms.ToolStripLabel();
            this.cbOrigin = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbPlacement = new System.Windows.Forms.ToolStripComboBox();
            this.terrainTools = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.buttonSpecHeaderGroup3 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.AddObjectGroupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnAddObjectGroup = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.background)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).BeginInit();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            this.toolControl.SuspendLayout();
            this.tbScene.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2.Panel)).BeginInit();
            this.kryptonHeaderGroup2.Panel.SuspendLayout();
            this.kryptonHeaderGroup2.SuspendLayout();
            this.tbModels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).BeginInit();
            this.kryptonHeaderGroup1.Panel.SuspendLayout();
            this.kryptonHeaderGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5.Panel)).BeginInit();
            this.kryptonHeaderGroup5.Panel.SuspendLayout();
            this.kryptonHeaderGroup5.SuspendLayout();
            this.tbProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3.Panel)).BeginInit();
            this.kryptonHeaderGroup3.Panel.SuspendLayout();
            this.kryptonHeaderGroup3.SuspendLayout();
            this.tpTerrain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).BeginInit();
            this.kryptonPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTerrain)).BeginInit();
            this.pnlTerrain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel22)).BeginInit();
            this.kryptonPanel22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel23)).BeginInit();
            this.kryptonPanel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel20)).BeginInit();
            this.kryptonPanel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).BeginInit();
            this.kryptonPanel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).BeginInit();
            this.kryptonPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).BeginInit();
            this.kryptonPanel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel16)).BeginInit();
            this.kryptonPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel17)).BeginInit();
            this.kryptonPanel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel24)).BeginInit();
            this.kryptonPanel24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTerrainTexture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel10)).BeginInit();
            this.kryptonPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel25)).BeginInit();
            this.kryptonPanel25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel13)).BeginInit();
            this.kryptonPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel15)).BeginInit();
            this.kryptonPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeightMap)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.terrainTools)).BeginInit();
            this.AddObjectGroupMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlIcons
            // 
            this.controlIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("controlIcons.ImageStream")));
            this.controlIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.controlIcons.Images.SetKeyName(0, "folder.png");
            this.controlIcons.Images.SetKeyName(1, "brick.png");
            // 
            // background
            // 
            this.background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background.Location = new System.Drawing.Point(0, 0);
            this.background.Name = "background";
            this.background.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonNavigatorMini;
            this.background.Size = new System.Drawing.Size(1020, 722);
            this.background.TabIndex = 13;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(237, 404);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = false;
            this.tabPage1.Text = "Scene";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup1.UniqueName = "70F8A236E368446270F8A236E3684462";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(206)))), ((int)(((byte)(230)))));
            this.tabPage2.Controls.Add(this.kryptonListBox1);
            this.tabPage2.Controls.Add(this.kryptonHeader3);
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(237, 226);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Tag = false;
            this.tabPage2.Text = "Models";
            // 
            // kryptonListBox1
            // 
            this.kryptonListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonListBox1.Location = new System.Drawing.Point(0, 28);
            this.kryptonListBox1.Name = "kryptonListBox1";
            this.kryptonListBox1.Size = new System.Drawing.Size(237, 198);
            this.kryptonListBox1.TabIndex = 2;
            // 
            // kryptonHeader3
            // 
            this.kryptonHeader3.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.buttonSpecAny1,
            this.buttonSpecAny2});
            this.kryptonHeader3.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeader3.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader3.Name = "kryptonHeader3";
            this.kryptonHeader3.Size = new System.Drawing.Size(237, 28);
            this.kryptonHeader3.TabIndex = 1;
            this.kryptonHeader3.Values.Description = "";
            this.kryptonHeader3.Values.Heading = "";
            this.kryptonHeader3.Values.Image = null;
            // 
            // buttonSpecAny1
            // 
            this.buttonSpecAny1.Image = ((System.Drawing.Image)(Resources.add));
            this.buttonSpecAny1.Text = "Import Asset";
            this.buttonSpecAny1.UniqueName = "44F18F22A36A4BEA44F18F22A36A4BEA";
            // 
            // buttonSpecAny2
            // 
            this.buttonSpecAny2.Image = ((System.Drawing.Image)(Resources.bin));
            this.buttonSpecAny2.Text = "Delete Asset";
            this.buttonSpecAny2.UniqueName = "AD2030791EA342C4AD2030791EA342C4";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(206)))), ((int)(((byte)(230)))));
            this.tabPage3.Controls.Add(this.listView1);
            this.tabPage3.Location = new System.Drawing.Point(4, 29);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(237, 226);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Tag = false;
            this.tabPage3.Text = "Enviroment";
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(121, 97);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // tsSeperator2
            // 
            this.tsSeperator2.Name = "tsSeperator2";
            this.tsSeperator2.Size = new System.Drawing.Size(6, 25);
            // 
            // kryptonHeader2
            // 
            this.kryptonHeader2.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.buttonSpecAny3});
            this.kryptonHeader2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonHeader2.Location = new System.Drawing.Point(0, 543);
            this.kryptonHeader2.Name = "kryptonHeader2";
            this.kryptonHeader2.Size = new System.Drawing.Size(260, 28);
            this.kryptonHeader2.StateNormal.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top;
            this.kryptonHeader2.StateNormal.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonHeader2.TabIndex = 15;
            this.kryptonHeader2.Values.Description = "";
            this.kryptonHeader2.Values.Heading = "";
            this.kryptonHeader2.Values.Image = null;
            // 
            // buttonSpecAny3
            // 
            this.buttonSpecAny3.Image = ((System.Drawing.Image)(Resources.bin));
            this.buttonSpecAny3.Text = "Remove";
            this.buttonSpecAny3.ToolTipBody = "Remove the selected object.";
            this.buttonSpecAny3.UniqueName = "D02BD23AA111492F068F38164F66BC88";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // kryptonManager1
            // 
            this.kryptonManager1.GlobalAllowFormChrome = false;
            this.kryptonManager1.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2010Silver;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.kryptonPanel2);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1020, 650);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1020, 722);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMain);
            // Mono stacks the strips by TabIndex and does not grow the panel to two rows by itself.
            this.toolStripContainer1.TopToolStripPanel.MinimumSize = new System.Drawing.Size(0, 49);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3,
            this.lblFPS,
            this.toolStripSeparator8,
            this.toolStripStatusLabel1,
            this.lblCameraPosition,
            this.toolStripSeparator11,
            this.toolStripStatusLabel2,
            this.lblPlacing});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip1.Size = new System.Drawing.Size(1020, 23);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(32, 18);
            this.toolStripStatusLabel3.Text = "FPS :";
            // 
            // lblFPS
            // 
            this.lblFPS.Name = "lblFPS";
            this.lblFPS.Size = new System.Drawing.Size(19, 18);
            this.lblFPS.Text = "60";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(103, 18);
            this.toolStripStatusLabel1.Text = "Camera Position : ";
            // 
            // lblCameraPosition
            // 
            this.lblCameraPosition.Name = "lblCameraPosition";
            this.lblCameraPosition.Size = new System.Drawing.Size(85, 18);
            this.lblCameraPosition.Text = "X : 0  Y : 0  Z : 0";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(93, 18);
            this.toolStripStatusLabel2.Text = "Placing Object : ";
            // 
            // lblPlacing
            // 
            this.lblPlacing.Name = "lblPlacing";
            this.lblPlacing.Size = new System.Drawing.Size(31, 18);
            this.lblPlacing.Text = "false";
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.Viewport);
            this.kryptonPanel2.Controls.Add(this.toolControl);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new System.Drawing.Size(1020, 650);
            this.kryptonPanel2.TabIndex = 2;
            // 
            // Viewport
            // 
            this.Viewport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Viewport.Location = new System.Drawing.Point(0, 0);
            this.Viewport.Name = "Viewport";
            this.Viewport.Size = new System.Drawing.Size(728, 650);
            this.Viewport.TabIndex = 13;
            this.Viewport.Text = "viewportControl1";
            this.Viewport.Click += new System.EventHandler(this.Viewport_Click);
            // 
            // toolControl
            // 
            this.toolControl.Alignment = System.Windows.Forms.TabAlignment.Right;
            this.toolControl.Controls.Add(this.tbScene);
            this.toolControl.Controls.Add(this.tbModels);
            this.toolControl.Controls.Add(this.tbProperties);
            this.toolControl.Controls.Add(this.tpTerrain);
            this.toolControl.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.toolControl.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.toolControl.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.toolControl.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.toolControl.DisplayStyleProvider.FocusTrack = true;
            this.toolControl.DisplayStyleProvider.HotTrack = true;
            this.toolControl.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolControl.DisplayStyleProvider.Opacity = 1;
            this.toolControl.DisplayStyleProvider.Overlap = 0;
            this.toolControl.DisplayStyleProvider.Padding = new System.Drawing.Point(6, 3);
            this.toolControl.DisplayStyleProvider.Radius = 2;
            this.toolControl.DisplayStyleProvider.ShowTabCloser = false;
            this.toolControl.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.toolControl.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.toolControl.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.toolControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolControl.HotTrack = true;
            this.toolControl.Location = new System.Drawing.Point(728, 0);
            this.toolControl.Multiline = true;
            this.toolControl.Name = "toolControl";
            this.toolControl.SelectedIndex = 0;
            this.toolControl.Size = new System.Drawing.Size(292, 650);
            this.toolControl.TabIndex = 14;
            // 
            // tbScene
            // 
            this.tbScene.BackColor = System.Drawing.Color.Transparent;
            this.tbScene.Controls.Add(this.kryptonHeaderGroup2);
            this.tbScene.ImageIndex = 0;
            this.tbScene.Location = new System.Drawing.Point(4, 4);
            this.tbScene.Name = "tbScene";
            this.tbScene.Size = new System.Drawing.Size(260, 642);
            this.tbScene.TabIndex = 0;
            this.tbScene.Text = "Scene";
            // 
            // kryptonHeaderGroup2
            // 
            this.kryptonHeaderGroup2.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnHideScene,
            this.btnRemove});
            this.kryptonHeaderGroup2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeaderGroup2.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeaderGroup2.Name = "kryptonHeaderGroup2";
            // 
            // kryptonHeaderGroup2.Panel
            // 
            this.kryptonHeaderGroup2.Panel.Controls.Add(this.tvObjects);
            this.kryptonHeaderGroup2.Size = new System.Drawing.Size(260, 642);
            this.kryptonHeaderGroup2.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
            this.kryptonHeaderGroup2.StateCommon.HeaderPrimary.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom;
            this.kryptonHeaderGroup2.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonHeaderGroup2.TabIndex = 1;
            this.kryptonHeaderGroup2.ValuesPrimary.Heading = "Scene";
            this.kryptonHeaderGroup2.ValuesPrimary.Image = null;
            this.kryptonHeaderGroup2.ValuesSecondary.Heading = "";
            // 
            // btnHideScene
            // 
            this.btnHideScene.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Close;
            this.btnHideScene.UniqueName = "E0D9C3466514439A4C9D9BFD242219B3";
            // 
            // btnRemove
            // 
            this.btnRemove.HeaderLocation = ComponentFactory.Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnRemove.Image = ((System.Drawing.Image)(Resources.delete));
            this.btnRemove.Text = "Delete Object";
            this.btnRemove.UniqueName = "4B61A3D0A1BC4B9CC98CA565EFE85CF0";
            // 
            // tvObjects
            // 
            this.tvObjects.AllowDrop = true;
            this.tvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvObjects.ImageIndex = 0;
            this.tvObjects.ImageList = this.controlIcons;
            this.tvObjects.Location = new System.Drawing.Point(0, 0);
            this.tvObjects.Name = "tvObjects";
            this.tvObjects.SelectedImageIndex = 0;
            this.tvObjects.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("tvObjects.SelectedNodes")));
            this.tvObjects.Size = new System.Drawing.Size(260, 593);
            this.tvObjects.Sorted = true;
            this.tvObjects.TabIndex = 0;
            // 
            // tbModels
            // 
            this.tbModels.Controls.Add(this.kryptonHeaderGroup1);
            this.tbModels.Controls.Add(this.kryptonHeaderGroup5);
            this.tbModels.Location = new System.Drawing.Point(4, 4);
            this.tbModels.Name = "tbModels";
            this.tbModels.Size = new System.Drawing.Size(260, 642);
            this.tbModels.TabIndex = 1;
            this.tbModels.Text = "Models";
            this.tbModels.UseVisualStyleBackColor = true;
            // 
            // kryptonHeaderGroup1
            // 
            this.kryptonHeaderGroup1.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnHideModels,
            this.btnAddAsset,
            this.btnRemoveAsset});
            this.kryptonHeaderGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeaderGroup1.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            // 
            // kryptonHeaderGroup1.Panel
            // 
            this.kryptonHeaderGroup1.Panel.Controls.Add(this.tvAssets);
            this.kryptonHeaderGroup1.Size = new System.Drawing.Size(260, 360);
            this.kryptonHeaderGroup1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom;
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonHeaderGroup1.TabIndex = 0;
            this.kryptonHeaderGroup1.ValuesPrimary.Heading = "Models";
            this.kryptonHeaderGroup1.ValuesPrimary.Image = null;
            this.kryptonHeaderGroup1.ValuesSecondary.Heading = "";
            // 
            // btnHideModels
            // 
            this.btnHideModels.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Close;
            this.btnHideModels.UniqueName = "13E91A4583814CEC849962755BA06F56";
            // 
            // btnAddAsset
            // 
            this.btnAddAsset.HeaderLocation = ComponentFactory.Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnAddAsset.Image = ((System.Drawing.Image)(Resources.add));
            this.btnAddAsset.Text = "Import Assets";
            this.btnAddAsset.UniqueName = "B51F2987066D4D6EF0B2748D48664F87";
            // 
            // btnRemoveAsset
            // 
            this.btnRemoveAsset.HeaderLocation = ComponentFactory.Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnRemoveAsset.Image = ((System.Drawing.Image)(Resources.bin));
            this.btnRemoveAsset.Text = "Delete Asset";
            this.btnRemoveAsset.UniqueName = "9C6F0D396D4344DB44AEE475D7FE7D7A";
            // 
            // tvAssets
            // 
            this.tvAssets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvAssets.Location = new System.Drawing.Point(0, 0);
            this.tvAssets.Name = "tvAssets";
            treeNode1.Name = "nModels";
            treeNode1.Text = "Models";
            this.tvAssets.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvAssets.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("tvAssets.SelectedNodes")));
            this.tvAssets.Size = new System.Drawing.Size(260, 311);
            this.tvAssets.Sorted = true;
            this.tvAssets.TabIndex = 2;
            // 
            // kryptonHeaderGroup5
            // 
            this.kryptonHeaderGroup5.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup2});
            this.kryptonHeaderGroup5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonHeaderGroup5.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup5.Location = new System.Drawing.Point(0, 360);
            this.kryptonHeaderGroup5.Name = "kryptonHeaderGroup5";
            // 
            // kryptonHeaderGroup5.Panel
            // 
            this.kryptonHeaderGroup5.Panel.Controls.Add(this.previewControl);
            this.kryptonHeaderGroup5.Size = new System.Drawing.Size(260, 282);
            this.kryptonHeaderGroup5.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
            this.kryptonHeaderGroup5.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kryptonHeaderGroup5.TabIndex = 1;
            this.kryptonHeaderGroup5.ValuesPrimary.Heading = "Preview";
            this.kryptonHeaderGroup5.ValuesPrimary.Image = null;
            // 
            // buttonSpecHeaderGroup2
            // 
            this.buttonSpecHeaderGroup2.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
            this.buttonSpecHeaderGroup2.UniqueName = "AFA8DF22CB2D490EF581AAE52B26C7BC";
            this.buttonSpecHeaderGroup2.Click += new System.EventHandler(this.buttonSpecHeaderGroup2_Click);
            // 
            // previewControl
            // 
            this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControl.Location = new System.Drawing.Point(0, 0);
            this.previewControl.ModelName = null;
            this.previewControl.Name = "previewControl";
            this.previewControl.Size = new System.Drawing.Size(260, 260);
            this.previewControl.TabIndex = 1;
            this.previewControl.Text = "previewControl1";
            // 
            // tbProperties
            // 
            this.tbProperties.Controls.Add(this.kryptonHeaderGroup3);
            this.tbProperties.Location = new System.Drawing.Point(4, 4);
            this.tbProperties.Name = "tbProperties";
            this.tbProperties.Size = new System.Drawing.Size(260, 640);
            this.tbProperties.TabIndex = 2;
            this.tbProperties.Text = "Properties";
            this.tbProperties.UseVisualStyleBackColor = true;
            // 
            // kryptonHeaderGroup3
            // 
            this.kryptonHeaderGroup3.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnHideProperties});
            this.kryptonHeaderGroup3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeaderGroup3.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup3.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeaderGroup3.Name = "kryptonHeaderGroup3";
            // 
            // kryptonHeaderGroup3.Panel
            // 
            this.kryptonHeaderGroup3.Panel.Controls.Add(this.propertyGrid);
            this.kryptonHeaderGroup3.Size = new System.Drawing.Size(260, 640);
            this.kryptonHeaderGroup3.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
            this.kryptonHeaderGroup3.StateCommon.HeaderPrimary.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom;
            this.kryptonHeaderGroup3.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonHeaderGroup3.TabIndex = 2;
            this.kryptonHeaderGroup3.ValuesPrimary.Heading = "Properties";
            this.kryptonHeaderGroup3.ValuesPrimary.Image = null;
            this.kryptonHeaderGroup3.ValuesSecondary.Heading = "";
            // 
            // btnHideProperties
            // 
            this.btnHideProperties.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Close;
            this.btnHideProperties.UniqueName = "E0D9C3466514439A4C9D9BFD242219B3";
            // 
            // propertyGrid
            // 
            this.propertyGrid.CommandsVisibleIfAvailable = false;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(260, 619);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            // 
            // tpTerrain
            // 
            this.tpTerrain.Controls.Add(this.kryptonPanel7);
            this.tpTerrain.Location = new System.Drawing.Point(4, 4);
            this.tpTerrain.Name = "tpTerrain";
            this.tpTerrain.Size = new System.Drawing.Size(260, 640);
            this.tpTerrain.TabIndex = 4;
            this.tpTerrain.Text = "Terrain";
            this.tpTerrain.UseVisualStyleBackColor = true;
            // 
            // kryptonPanel7
            // 
            this.kryptonPanel7.Controls.Add(this.pnlTerrain);
            this.kryptonPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel7.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel7.Name = "kryptonPanel7";
            this.kryptonPanel7.Padding = new System.Windows.Forms.Padding(4);
            this.kryptonPanel7.Size = new System.Drawing.Size(260, 640);
            this.kryptonPanel7.TabIndex = 0;
            // 
            // pnlTerrain
            // 
            this.pnlTerrain.AutoScroll = true;
            this.pnlTerrain.Controls.Add(this.kryptonPanel22);
            this.pnlTerrain.Controls.Add(this.kryptonPanel20);
            this.pnlTerrain.Controls.Add(this.kryptonPanel18);
            this.pnlTerrain.Controls.Add(this.kryptonPanel16);
            this.pnlTerrain.Controls.Add(this.kryptonPanel24);
            this.pnlTerrain.Controls.Add(this.kryptonBorderEdge23);
            this.pnlTerrain.Controls.Add(this.kryptonPanel10);
            this.pnlTerrain.Controls.Add(this.kryptonPanel13);
            this.pnlTerrain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTerrain.Enabled = false;
            this.pnlTerrain.Location = new System.Drawing.Point(4, 4);
            this.pnlTerrain.Name = "pnlTerrain";
            this.pnlTerrain.Size = new System.Drawing.Size(252, 632);
            this.pnlTerrain.TabIndex = 0;
            // 
            // kryptonPanel22
            // 
            this.kryptonPanel22.Controls.Add(this.btnTerrainTexture4);
            this.kryptonPanel22.Controls.Add(this.kryptonLabel18);
            this.kryptonPanel22.Controls.Add(this.kryptonPanel23);
            this.kryptonPanel22.Controls.Add(this.kryptonLabel28);
            this.kryptonPanel22.Controls.Add(this.tbTerrainTexture4);
            this.kryptonPanel22.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel22.Location = new System.Drawing.Point(0, 614);
            this.kryptonPanel22.Name = "kryptonPanel22";
            this.kryptonPanel22.Size = new System.Drawing.Size(235, 77);
            this.kryptonPanel22.TabIndex = 22;
            // 
            // btnTerrainTexture4
            // 
            this.btnTerrainTexture4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTerrainTexture4.Location = new System.Drawing.Point(203, 48);
            this.btnTerrainTexture4.Name = "btnTerrainTexture4";
            this.btnTerrainTexture4.Size = new System.Drawing.Size(25, 22);
            this.btnTerrainTexture4.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnTerrainTexture4.TabIndex = 13;
            this.btnTerrainTexture4.Values.Image = ((System.Drawing.Image)(Resources.bin));
            this.btnTerrainTexture4.Values.Text = "";
            // 
            // kryptonLabel18
            // 
            this.kryptonLabel18.Location = new System.Drawing.Point(79, 6);
            this.kryptonLabel18.Name = "kryptonLabel18";
            this.kryptonLabel18.Size = new System.Drawing.Size(66, 20);
            this.kryptonLabel18.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel18.TabIndex = 12;
            this.kryptonLabel18.Values.Text = "Texture 4";
            // 
            // kryptonPanel23
            // 
            this.kryptonPanel23.Controls.Add(this.kryptonBorderEdge40);
            this.kryptonPanel23.Controls.Add(this.kryptonBorderEdge41);
            this.kryptonPanel23.Controls.Add(this.kryptonBorderEdge42);
            this.kryptonPanel23.Controls.Add(this.kryptonBorderEdge43);
            this.kryptonPanel23.Controls.Add(this.pbTerrainTexture4);
            this.kryptonPanel23.Location = new System.Drawing.Point(9, 6);
            this.kryptonPanel23.Name = "kryptonPanel23";
            this.kryptonPanel23.Size = new System.Drawing.Size(64, 64);
            this.kryptonPanel23.TabIndex = 11;
            // 
            // kryptonBorderEdge40
            // 
            this.kryptonBorderEdge40.AutoSize = false;
            this.kryptonBorderEdge40.Dock = System.Windows.Forms.DockStyle.Right;
            this.kryptonBorderEdge40.Location = new System.Drawing.Point(63, 1);
            this.kryptonBorderEdge40.Name = "kryptonBorderEdge40";
            this.kryptonBorderEdge40.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge40.Text = "kryptonBorderEdge40";
            // 
            // kryptonBorderEdge41
            // 
            this.kryptonBorderEdge41.AutoSize = false;
            this.kryptonBorderEdge41.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonBorderEdge41.Location = new System.Drawing.Point(0, 1);
            this.kryptonBorderEdge41.Name = "kryptonBorderEdge41";
            this.kryptonBorderEdge41.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge41.Text = "kryptonBorderEdge41";
            // 
            // kryptonBorderEdge42
            // 
            this.kryptonBorderEdge42.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonBorderEdge42.Location = new System.Drawing.Point(0, 63);
            this.kryptonBorderEdge42.Name = "kryptonBorderEdge42";
            this.kryptonBorderEdge42.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge42.Text = "kryptonBorderEdge42";
            // 
            // kryptonBorderEdge43
            // 
            this.kryptonBorderEdge43.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge43.Location = new System.Drawing.Point(0, 0);
            this.kryptonBorderEdge43.Name = "kryptonBorderEdge43";
            this.kryptonBorderEdge43.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge43.Text = "kryptonBorderEdge43";
            // 
            // pbTerrainTexture4
            // 
            this.pbTerrainTexture4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTerrainTexture4.Image = ((System.Drawing.Image)(Resources._checked));
            this.pbTerrainTexture4.Location = new System.Drawing.Point(0, 0);
            this.pbTerrainTexture4.Name = "pbTerrainTexture4";
            this.pbTerrainTexture4.Size = new System.Drawing.Size(64, 64);
            this.pbTerrainTexture4.TabIndex = 2;
            this.pbTerrainTexture4.TabStop = false;
            // 
            // kryptonLabel28
            // 
            this.kryptonLabel28.Location = new System.Drawing.Point(145, 49);
            this.kryptonLabel28.Name = "kryptonLabel28";
            this.kryptonLabel28.Size = new System.Drawing.Size(58, 20);
            this.kryptonLabel28.TabIndex = 0;
            this.kryptonLabel28.Values.Text = "UV Scale";
            // 
            // tbTerrainTexture4
            // 
            this.tbTerrainTexture4.DecimalPlaces = 4;
            this.tbTerrainTexture4.Location = new System.Drawing.Point(79, 48);
            this.tbTerrainTexture4.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tbTerrainTexture4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.tbTerrainTexture4.Name = "tbTerrainTexture4";
            this.tbTerrainTexture4.Size = new System.Drawing.Size(65, 22);
            this.tbTerrainTexture4.TabIndex = 1;
            this.tbTerrainTexture4.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // kryptonPanel20
            // 
            this.kryptonPanel20.Controls.Add(this.btnTerrainTexture3);
            this.kryptonPanel20.Controls.Add(this.kryptonLabel16);
            this.kryptonPanel20.Controls.Add(this.kryptonPanel21);
            this.kryptonPanel20.Controls.Add(this.kryptonLabel27);
            this.kryptonPanel20.Controls.Add(this.tbTerrainTexture3);
            this.kryptonPanel20.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel20.Location = new System.Drawing.Point(0, 537);
            this.kryptonPanel20.Name = "kryptonPanel20";
            this.kryptonPanel20.Size = new System.Drawing.Size(235, 77);
            this.kryptonPanel20.TabIndex = 21;
            // 
            // btnTerrainTexture3
            // 
            this.btnTerrainTexture3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTerrainTexture3.Location = new System.Drawing.Point(203, 48);
            this.btnTerrainTexture3.Name = "btnTerrainTexture3";
            this.btnTerrainTexture3.Size = new System.Drawing.Size(25, 22);
            this.btnTerrainTexture3.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnTerrainTexture3.TabIndex = 13;
            this.btnTerrainTexture3.Values.Image = ((System.Drawing.Image)(Resources.bin));
            this.btnTerrainTexture3.Values.Text = "";
            // 
            // kryptonLabel16
            // 
            this.kryptonLabel16.Location = new System.Drawing.Point(79, 6);
            this.kryptonLabel16.Name = "kryptonLabel16";
            this.kryptonLabel16.Size = new System.Drawing.Size(66, 20);
            this.kryptonLabel16.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel16.TabIndex = 12;
            this.kryptonLabel16.Values.Text = "Texture 3";
            // 
            // kryptonPanel21
            // 
            this.kryptonPanel21.Controls.Add(this.kryptonBorderEdge36);
            this.kryptonPanel21.Controls.Add(this.kryptonBorderEdge37);
            this.kryptonPanel21.Controls.Add(this.kryptonBorderEdge38);
            this.kryptonPanel21.Controls.Add(this.kryptonBorderEdge39);
            this.kryptonPanel21.Controls.Add(this.pbTerrainTexture3);
            this.kryptonPanel21.Location = new System.Drawing.Point(9, 6);
            this.kryptonPanel21.Name = "kryptonPanel21";
            this.kryptonPanel21.Size = new System.Drawing.Size(64, 64);
            this.kryptonPanel21.TabIndex = 11;
            // 
            // kryptonBorderEdge36
            // 
            this.kryptonBorderEdge36.AutoSize = false;
            this.kryptonBorderEdge36.Dock = System.Windows.Forms.DockStyle.Right;
            this.kryptonBorderEdge36.Location = new System.Drawing.Point(63, 1);
            this.kryptonBorderEdge36.Name = "kryptonBorderEdge36";
            this.kryptonBorderEdge36.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge36.Text = "kryptonBorderEdge36";
            // 
            // kryptonBorderEdge37
            // 
            this.kryptonBorderEdge37.AutoSize = false;
            this.kryptonBorderEdge37.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonBorderEdge37.Location = new System.Drawing.Point(0, 1);
            this.kryptonBorderEdge37.Name = "kryptonBorderEdge37";
            this.kryptonBorderEdge37.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge37.Text = "kryptonBorderEdge37";
            // 
            // kryptonBorderEdge38
            // 
            this.kryptonBorderEdge38.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonBorderEdge38.Location = new System.Drawing.Point(0, 63);
            this.kryptonBorderEdge38.Name = "kryptonBorderEdge38";
            this.kryptonBorderEdge38.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge38.Text = "kryptonBorderEdge38";
            // 
            // kryptonBorderEdge39
            // 
            this.kryptonBorderEdge39.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge39.Location = new System.Drawing.Point(0, 0);
            this.kryptonBorderEdge39.Name = "kryptonBorderEdge39";
            this.kryptonBorderEdge39.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge39.Text = "kryptonBorderEdge39";
            // 
            // pbTerrainTexture3
            // 
            this.pbTerrainTexture3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTerrainTexture3.Image = ((System.Drawing.Image)(Resources._checked));
            this.pbTerrainTexture3.Location = new System.Drawing.Point(0, 0);
            this.pbTerrainTexture3.Name = "pbTerrainTexture3";
            this.pbTerrainTexture3.Size = new System.Drawing.Size(64, 64);
            this.pbTerrainTexture3.TabIndex = 2;
            this.pbTerrainTexture3.TabStop = false;
            // 
            // kryptonLabel27
            // 
            this.kryptonLabel27.Location = new System.Drawing.Point(146, 49);
            this.kryptonLabel27.Name = "kryptonLabel27";
            this.kryptonLabel27.Size = new System.Drawing.Size(58, 20);
            this.kryptonLabel27.TabIndex = 0;
            this.kryptonLabel27.Values.Text = "UV Scale";
            // 
            // tbTerrainTexture3
            // 
            this.tbTerrainTexture3.DecimalPlaces = 4;
            this.tbTerrainTexture3.Location = new System.Drawing.Point(80, 48);
            this.tbTerrainTexture3.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tbTerrainTexture3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.tbTerrainTexture3.Name = "tbTerrainTexture3";
            this.tbTerrainTexture3.Size = new System.Drawing.Size(65, 22);
            this.tbTerrainTexture3.TabIndex = 1;
            this.tbTerrainTexture3.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // kryptonPanel18
            // 
            this.kryptonPanel18.Controls.Add(this.btnTerrainTexture2);
            this.kryptonPanel18.Controls.Add(this.kryptonLabel14);
            this.kryptonPanel18.Controls.Add(this.kryptonPanel19);
            this.kryptonPanel18.Controls.Add(this.kryptonLabel26);
            this.kryptonPanel18.Controls.Add(this.tbTerrainTexture2);
            this.kryptonPanel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel18.Location = new System.Drawing.Point(0, 460);
            this.kryptonPanel18.Name = "kryptonPanel18";
            this.kryptonPanel18.Size = new System.Drawing.Size(235, 77);
            this.kryptonPanel18.TabIndex = 20;
            // 
            // btnTerrainTexture2
            // 
            this.btnTerrainTexture2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTerrainTexture2.Location = new System.Drawing.Point(203, 48);
            this.btnTerrainTexture2.Name = "btnTerrainTexture2";
            this.btnTerrainTexture2.Size = new System.Drawing.Size(25, 22);
            this.btnTerrainTexture2.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnTerrainTexture2.TabIndex = 13;
            this.btnTerrainTexture2.Values.Image = ((System.Drawing.Image)(Resources.bin));
            this.btnTerrainTexture2.Values.Text = "";
            // 
            // kryptonLabel14
            // 
            this.kryptonLabel14.Location = new System.Drawing.Point(79, 6);
            this.kryptonLabel14.Name = "kryptonLabel14";
            this.kryptonLabel14.Size = new System.Drawing.Size(66, 20);
            this.kryptonLabel14.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel14.TabIndex = 12;
            this.kryptonLabel14.Values.Text = "Texture 2";
            // 
            // kryptonPanel19
            // 
            this.kryptonPanel19.Controls.Add(this.kryptonBorderEdge32);
            this.kryptonPanel19.Controls.Add(this.kryptonBorderEdge33);
            this.kryptonPanel19.Controls.Add(this.kryptonBorderEdge34);
            this.kryptonPanel19.Controls.Add(this.kryptonBorderEdge35);
            this.kryptonPanel19.Controls.Add(this.pbTerrainTexture2);
            this.kryptonPanel19.Location = new System.Drawing.Point(9, 6);
            this.kryptonPanel19.Name = "kryptonPanel19";
            this.kryptonPanel19.Size = new System.Drawing.Size(64, 64);
            this.kryptonPanel19.TabIndex = 11;
            // 
            // kryptonBorderEdge32
            // 
            this.kryptonBorderEdge32.AutoSize = false;
            this.kryptonBorderEdge32.Dock = System.Windows.Forms.DockStyle.Right;
            this.kryptonBorderEdge32.Location = new System.Drawing.Point(63, 1);
            this.kryptonBorderEdge32.Name = "kryptonBorderEdge32";
            this.kryptonBorderEdge32.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge32.Text = "kryptonBorderEdge32";
            // 
            // kryptonBorderEdge33
            // 
            this.kryptonBorderEdge33.AutoSize = false;
            this.kryptonBorderEdge33.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonBorderEdge33.Location = new System.Drawing.Point(0, 1);
            this.kryptonBorderEdge33.Name = "kryptonBorderEdge33";
            this.kryptonBorderEdge33.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge33.Text = "kryptonBorderEdge33";
            // 
            // kryptonBorderEdge34
            // 
            this.kryptonBorderEdge34.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonBorderEdge34.Location = new System.Drawing.Point(0, 63);
            this.kryptonBorderEdge34.Name = "kryptonBorderEdge34";
            this.kryptonBorderEdge34.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge34.Text = "kryptonBorderEdge34";
            // 
            // kryptonBorderEdge35
            // 
            this.kryptonBorderEdge35.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge35.Location = new System.Drawing.Point(0, 0);
            this.kryptonBorderEdge35.Name = "kryptonBorderEdge35";
            this.kryptonBorderEdge35.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge35.Text = "kryptonBorderEdge35";
            // 
            // pbTerrainTexture2
            // 
            this.pbTerrainTexture2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTerrainTexture2.Image = ((System.Drawing.Image)(Resources._checked));
            this.pbTerrainTexture2.Location = new System.Drawing.Point(0, 0);
            this.pbTerrainTexture2.Name = "pbTerrainTexture2";
            this.pbTerrainTexture2.Size = new System.Drawing.Size(64, 64);
            this.pbTerrainTexture2.TabIndex = 2;
            this.pbTerrainTexture2.TabStop = false;
            // 
            // kryptonLabel26
            // 
            this.kryptonLabel26.Location = new System.Drawing.Point(146, 49);
            this.kryptonLabel26.Name = "kryptonLabel26";
            this.kryptonLabel26.Size = new System.Drawing.Size(58, 20);
            this.kryptonLabel26.TabIndex = 0;
            this.kryptonLabel26.Values.Text = "UV Scale";
            // 
            // tbTerrainTexture2
            // 
            this.tbTerrainTexture2.DecimalPlaces = 4;
            this.tbTerrainTexture2.Location = new System.Drawing.Point(80, 48);
            this.tbTerrainTexture2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tbTerrainTexture2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.tbTerrainTexture2.Name = "tbTerrainTexture2";
            this.tbTerrainTexture2.Size = new System.Drawing.Size(65, 22);
            this.tbTerrainTexture2.TabIndex = 1;
            this.tbTerrainTexture2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // kryptonPanel16
            // 
            this.kryptonPanel16.Controls.Add(this.btnTerrainTexture1);
            this.kryptonPanel16.Controls.Add(this.kryptonLabel11);
            this.kryptonPanel16.Controls.Add(this.kryptonPanel17);
            this.kryptonPanel16.Controls.Add(this.kryptonLabel25);
            this.kryptonPanel16.Controls.Add(this.tbTerrainTexture1);
            this.kryptonPanel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel16.Location = new System.Drawing.Point(0, 383);
            this.kryptonPanel16.Name = "kryptonPanel16";
            this.kryptonPanel16.Size = new System.Drawing.Size(235, 77);
            this.kryptonPanel16.TabIndex = 19;
            // 
            // btnTerrainTexture1
            // 
            this.btnTerrainTexture1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTerrainTexture1.Location = new System.Drawing.Point(203, 48);
            this.btnTerrainTexture1.Name = "btnTerrainTexture1";
            this.btnTerrainTexture1.Size = new System.Drawing.Size(25, 22);
            this.btnTerrainTexture1.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnTerrainTexture1.TabIndex = 13;
            this.btnTerrainTexture1.Values.Image = ((System.Drawing.Image)(Resources.bin));
            this.btnTerrainTexture1.Values.Text = "";
            // 
            // kryptonLabel11
            // 
            this.kryptonLabel11.Location = new System.Drawing.Point(79, 6);
            this.kryptonLabel11.Name = "kryptonLabel11";
            this.kryptonLabel11.Size = new System.Drawing.Size(66, 20);
            this.kryptonLabel11.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel11.TabIndex = 12;
            this.kryptonLabel11.Values.Text = "Texture 1";
            // 
            // kryptonPanel17
            // 
            this.kryptonPanel17.Controls.Add(this.kryptonBorderEdge24);
            this.kryptonPanel17.Controls.Add(this.kryptonBorderEdge29);
            this.kryptonPanel17.Controls.Add(this.kryptonBorderEdge30);
            this.kryptonPanel17.Controls.Add(this.kryptonBorderEdge31);
            this.kryptonPanel17.Controls.Add(this.pbTerrainTexture1);
            this.kryptonPanel17.Location = new System.Drawing.Point(9, 6);
            this.kryptonPanel17.Name = "kryptonPanel17";
            this.kryptonPanel17.Size = new System.Drawing.Size(64, 64);
            this.kryptonPanel17.TabIndex = 11;
            // 
            // kryptonBorderEdge24
            // 
            this.kryptonBorderEdge24.AutoSize = false;
            this.kryptonBorderEdge24.Dock = System.Windows.Forms.DockStyle.Right;
            this.kryptonBorderEdge24.Location = new System.Drawing.Point(63, 1);
            this.kryptonBorderEdge24.Name = "kryptonBorderEdge24";
            this.kryptonBorderEdge24.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge24.Text = "kryptonBorderEdge24";
            // 
            // kryptonBorderEdge29
            // 
            this.kryptonBorderEdge29.AutoSize = false;
            this.kryptonBorderEdge29.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonBorderEdge29.Location = new System.Drawing.Point(0, 1);
            this.kryptonBorderEdge29.Name = "kryptonBorderEdge29";
            this.kryptonBorderEdge29.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge29.Text = "kryptonBorderEdge29";
            // 
            // kryptonBorderEdge30
            // 
            this.kryptonBorderEdge30.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonBorderEdge30.Location = new System.Drawing.Point(0, 63);
            this.kryptonBorderEdge30.Name = "kryptonBorderEdge30";
            this.kryptonBorderEdge30.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge30.Text = "kryptonBorderEdge30";
            // 
            // kryptonBorderEdge31
            // 
            this.kryptonBorderEdge31.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge31.Location = new System.Drawing.Point(0, 0);
            this.kryptonBorderEdge31.Name = "kryptonBorderEdge31";
            this.kryptonBorderEdge31.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge31.Text = "kryptonBorderEdge31";
            // 
            // pbTerrainTexture1
            // 
            this.pbTerrainTexture1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTerrainTexture1.Image = ((System.Drawing.Image)(Resources._checked));
            this.pbTerrainTexture1.Location = new System.Drawing.Point(0, 0);
            this.pbTerrainTexture1.Name = "pbTerrainTexture1";
            this.pbTerrainTexture1.Size = new System.Drawing.Size(64, 64);
            this.pbTerrainTexture1.TabIndex = 2;
            this.pbTerrainTexture1.TabStop = false;
            // 
            // kryptonLabel25
            // 
            this.kryptonLabel25.Location = new System.Drawing.Point(146, 49);
            this.kryptonLabel25.Name = "kryptonLabel25";
            this.kryptonLabel25.Size = new System.Drawing.Size(58, 20);
            this.kryptonLabel25.TabIndex = 0;
            this.kryptonLabel25.Values.Text = "UV Scale";
            // 
            // tbTerrainTexture1
            // 
            this.tbTerrainTexture1.DecimalPlaces = 4;
            this.tbTerrainTexture1.Location = new System.Drawing.Point(80, 48);
            this.tbTerrainTexture1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tbTerrainTexture1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.tbTerrainTexture1.Name = "tbTerrainTexture1";
            this.tbTerrainTexture1.Size = new System.Drawing.Size(65, 22);
            this.tbTerrainTexture1.TabIndex = 1;
            this.tbTerrainTexture1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // kryptonPanel24
            // 
            this.kryptonPanel24.Controls.Add(this.tbTerrainTexture);
            this.kryptonPanel24.Controls.Add(this.tbCursorStrength);
            this.kryptonPanel24.Controls.Add(this.tbCursorSize);
            this.kryptonPanel24.Controls.Add(this.btnRamp);
            this.kryptonPanel24.Controls.Add(this.btnFlatten);
            this.kryptonPanel24.Controls.Add(this.btnSmooth);
            this.kryptonPanel24.Controls.Add(this.btnLower);
            this.kryptonPanel24.Controls.Add(this.btnPaint);
            this.kryptonPanel24.Controls.Add(this.btnRaise);
            this.kryptonPanel24.Controls.Add(this.kryptonLabel24);
            this.kryptonPanel24.Controls.Add(this.kryptonLabel23);
            this.kryptonPanel24.Controls.Add(this.tbCellSize);
            this.kryptonPanel24.Controls.Add(this.kryptonLabel22);
            this.kryptonPanel24.Controls.Add(this.kryptonLabel21);
            this.kryptonPanel24.Controls.Add(this.tbMaxHeight);
            this.kryptonPanel24.Controls.Add(this.kryptonLabel20);
            this.kryptonPanel24.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel24.Location = new System.Drawing.Point(0, 155);
            this.kryptonPanel24.Name = "kryptonPanel24";
            this.kryptonPanel24.Size = new System.Drawing.Size(235, 228);
            this.kryptonPanel24.TabIndex = 23;
            // 
            // tbTerrainTexture
            // 
            this.tbTerrainTexture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbTerrainTexture.DropDownWidth = 121;
            this.tbTerrainTexture.Items.AddRange(new object[] {
            "Texture 1",
            "Texture 2",
            "Texture 3",
            "Texture 4"});
            this.tbTerrainTexture.Location = new System.Drawing.Point(114, 197);
            this.tbTerrainTexture.Name = "tbTerrainTexture";
            this.tbTerrainTexture.Size = new System.Drawing.Size(121, 21);
            this.tbTerrainTexture.TabIndex = 4;
            // 
            // tbCursorStrength
            // 
            this.tbCursorStrength.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PalletteToolBar;
            this.tbCursorStrength.DrawBackground = true;
            this.tbCursorStrength.LargeChange = 10;
            this.tbCursorStrength.Location = new System.Drawing.Point(114, 95);
            this.tbCursorStrength.Maximum = 100;
            this.tbCursorStrength.Minimum = 1;
            this.tbCursorStrength.Name = "tbCursorStrength";
            this.tbCursorStrength.Size = new System.Drawing.Size(108, 27);
            this.tbCursorStrength.TabIndex = 3;
            this.tbCursorStrength.TickFrequency = 10;
            this.tbCursorStrength.Value = 20;
            // 
            // tbCursorSize
            // 
            this.tbCursorSize.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PalletteToolBar;
            this.tbCursorSize.DrawBackground = true;
            this.tbCursorSize.Location = new System.Drawing.Point(114, 62);
            this.tbCursorSize.Minimum = 1;
            this.tbCursorSize.Name = "tbCursorSize";
            this.tbCursorSize.Size = new System.Drawing.Size(108, 27);
            this.tbCursorSize.TabIndex = 3;
            this.tbCursorSize.Value = 2;
            // 
            // btnRamp
            // 
            this.btnRamp.Location = new System.Drawing.Point(9, 166);
            this.btnRamp.Name = "btnRamp";
            this.btnRamp.Size = new System.Drawing.Size(53, 25);
            this.btnRamp.TabIndex = 2;
            this.btnRamp.Values.Text = "Ramp";
            // 
            // btnFlatten
            // 
            this.btnFlatten.Location = new System.Drawing.Point(186, 135);
            this.btnFlatten.Name = "btnFlatten";
            this.btnFlatten.Size = new System.Drawing.Size(53, 25);
            this.btnFlatten.TabIndex = 2;
            this.btnFlatten.Values.Text = "Flatten";
            // 
            // btnSmooth
            // 
            this.btnSmooth.Location = new System.Drawing.Point(127, 135);
            this.btnSmooth.Name = "btnSmooth";
            this.btnSmooth.Size = new System.Drawing.Size(53, 25);
            this.btnSmooth.TabIndex = 2;
            this.btnSmooth.Values.Text = "Smooth";
            // 
            // btnLower
            // 
            this.btnLower.Location = new System.Drawing.Point(68, 135);
            this.btnLower.Name = "btnLower";
            this.btnLower.Size = new System.Drawing.Size(53, 25);
            this.btnLower.TabIndex = 2;
            this.btnLower.Values.Text = "Lower";
            // 
            // btnPaint
            // 
            this.btnPaint.Location = new System.Drawing.Point(68, 166);
            this.btnPaint.Name = "btnPaint";
            this.btnPaint.Size = new System.Drawing.Size(53, 25);
            this.btnPaint.TabIndex = 2;
            this.btnPaint.Values.Text = "Paint";
            // 
            // btnRaise
            // 
            this.btnRaise.Checked = true;
            this.btnRaise.Location = new System.Drawing.Point(9, 135);
            this.btnRaise.Name = "btnRaise";
            this.btnRaise.Size = new System.Drawing.Size(53, 25);
            this.btnRaise.TabIndex = 2;
            this.btnRaise.Values.Text = "Raise";
            // 
            // kryptonLabel24
            // 
            this.kryptonLabel24.Location = new System.Drawing.Point(9, 65);
            this.kryptonLabel24.Name = "kryptonLabel24";
            this.kryptonLabel24.Size = new System.Drawing.Size(74, 20);
            this.kryptonLabel24.TabIndex = 0;
            this.kryptonLabel24.Values.Text = "Cursor Size:";
            // 
            // kryptonLabel23
            // 
            this.kryptonLabel23.Location = new System.Drawing.Point(9, 98);
            this.kryptonLabel23.Name = "kryptonLabel23";
            this.kryptonLabel23.Size = new System.Drawing.Size(99, 20);
            this.kryptonLabel23.TabIndex = 0;
            this.kryptonLabel23.Values.Text = "Cursor Strength:";
            // 
            // tbCellSize
            // 
            this.tbCellSize.Enabled = false;
            this.tbCellSize.Location = new System.Drawing.Point(73, 34);
            this.tbCellSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.tbCellSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.tbCellSize.Name = "tbCellSize";
            this.tbCellSize.Size = new System.Drawing.Size(78, 22);
            this.tbCellSize.TabIndex = 1;
            this.tbCellSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // kryptonLabel22
            // 
            this.kryptonLabel22.Location = new System.Drawing.Point(9, 197);
            this.kryptonLabel22.Name = "kryptonLabel22";
            this.kryptonLabel22.Size = new System.Drawing.Size(99, 20);
            this.kryptonLabel22.TabIndex = 0;
            this.kryptonLabel22.Values.Text = "Texture to Paint:";
            // 
            // kryptonLabel21
            // 
            this.kryptonLabel21.Location = new System.Drawing.Point(9, 35);
            this.kryptonLabel21.Name = "kryptonLabel21";
            this.kryptonLabel21.Size = new System.Drawing.Size(58, 20);
            this.kryptonLabel21.TabIndex = 0;
            this.kryptonLabel21.Values.Text = "Cell Size:";
            // 
            // tbMaxHeight
            // 
            this.tbMaxHeight.Location = new System.Drawing.Point(120, 6);
            this.tbMaxHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.tbMaxHeight.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.tbMaxHeight.Name = "tbMaxHeight";
            this.tbMaxHeight.Size = new System.Drawing.Size(78, 22);
            this.tbMaxHeight.TabIndex = 1;
            this.tbMaxHeight.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            // 
            // kryptonLabel20
            // 
            this.kryptonLabel20.Location = new System.Drawing.Point(9, 7);
            this.kryptonLabel20.Name = "kryptonLabel20";
            this.kryptonLabel20.Size = new System.Drawing.Size(108, 20);
            this.kryptonLabel20.TabIndex = 0;
            this.kryptonLabel20.Values.Text = "Maximum Height:";
            // 
            // kryptonBorderEdge23
            // 
            this.kryptonBorderEdge23.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge23.Location = new System.Drawing.Point(0, 154);
            this.kryptonBorderEdge23.Name = "kryptonBorderEdge23";
            this.kryptonBorderEdge23.Size = new System.Drawing.Size(235, 1);
            this.kryptonBorderEdge23.Text = "kryptonBorderEdge23";
            // 
            // kryptonPanel10
            // 
            this.kryptonPanel10.Controls.Add(this.btnSaveColorMap);
            this.kryptonPanel10.Controls.Add(this.btnClearColorMap);
            this.kryptonPanel10.Controls.Add(this.kryptonLabel8);
            this.kryptonPanel10.Controls.Add(this.lblColorMap);
            this.kryptonPanel10.Controls.Add(this.kryptonPanel25);
            this.kryptonPanel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel10.Location = new System.Drawing.Point(0, 77);
            this.kryptonPanel10.Name = "kryptonPanel10";
            this.kryptonPanel10.Size = new System.Drawing.Size(235, 77);
            this.kryptonPanel10.TabIndex = 18;
            // 
            // btnSaveColorMap
            // 
            this.btnSaveColorMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveColorMap.Location = new System.Drawing.Point(172, 47);
            this.btnSaveColorMap.Name = "btnSaveColorMap";
            this.btnSaveColorMap.Size = new System.Drawing.Size(25, 22);
            this.btnSaveColorMap.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnSaveColorMap.TabIndex = 13;
            this.btnSaveColorMap.Values.Image = ((System.Drawing.Image)(Resources.save));
            this.btnSaveColorMap.Values.Text = "";
            // 
            // btnClearColorMap
            // 
            this.btnClearColorMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearColorMap.Location = new System.Drawing.Point(203, 47);
            this.btnClearColorMap.Name = "btnClearColorMap";
            this.btnClearColorMap.Size = new System.Drawing.Size(25, 22);
            this.btnClearColorMap.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnClearColorMap.TabIndex = 13;
            this.btnClearColorMap.Values.Image = ((System.Drawing.Image)(Resources.bin));
            this.btnClearColorMap.Values.Text = "";
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(79, 6);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(71, 20);
            this.kryptonLabel8.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel8.TabIndex = 12;
            this.kryptonLabel8.Values.Text = "Color Map";
            // 
            // lblColorMap
            // 
            this.lblColorMap.Location = new System.Drawing.Point(79, 24);
            this.lblColorMap.Name = "lblColorMap";
            this.lblColorMap.Size = new System.Drawing.Size(79, 20);
            this.lblColorMap.TabIndex = 12;
            this.lblColorMap.Values.Text = "Texture Path";
            // 
            // kryptonPanel25
            // 
            this.kryptonPanel25.Controls.Add(this.kryptonBorderEdge44);
            this.kryptonPanel25.Controls.Add(this.kryptonBorderEdge45);
            this.kryptonPanel25.Controls.Add(this.kryptonBorderEdge46);
            this.kryptonPanel25.Controls.Add(this.kryptonBorderEdge47);
            this.kryptonPanel25.Controls.Add(this.pbColorMap);
            this.kryptonPanel25.Location = new System.Drawing.Point(9, 6);
            this.kryptonPanel25.Name = "kryptonPanel25";
            this.kryptonPanel25.Size = new System.Drawing.Size(64, 64);
            this.kryptonPanel25.TabIndex = 11;
            // 
            // kryptonBorderEdge44
            // 
            this.kryptonBorderEdge44.AutoSize = false;
            this.kryptonBorderEdge44.Dock = System.Windows.Forms.DockStyle.Right;
            this.kryptonBorderEdge44.Location = new System.Drawing.Point(63, 1);
            this.kryptonBorderEdge44.Name = "kryptonBorderEdge44";
            this.kryptonBorderEdge44.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge44.Text = "kryptonBorderEdge44";
            // 
            // kryptonBorderEdge45
            // 
            this.kryptonBorderEdge45.AutoSize = false;
            this.kryptonBorderEdge45.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonBorderEdge45.Location = new System.Drawing.Point(0, 1);
            this.kryptonBorderEdge45.Name = "kryptonBorderEdge45";
            this.kryptonBorderEdge45.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge45.Text = "kryptonBorderEdge45";
            // 
            // kryptonBorderEdge46
            // 
            this.kryptonBorderEdge46.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonBorderEdge46.Location = new System.Drawing.Point(0, 63);
            this.kryptonBorderEdge46.Name = "kryptonBorderEdge46";
            this.kryptonBorderEdge46.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge46.Text = "kryptonBorderEdge46";
            // 
            // kryptonBorderEdge47
            // 
            this.kryptonBorderEdge47.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge47.Location = new System.Drawing.Point(0, 0);
            this.kryptonBorderEdge47.Name = "kryptonBorderEdge47";
            this.kryptonBorderEdge47.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge47.Text = "kryptonBorderEdge47";
            // 
            // pbColorMap
            // 
            this.pbColorMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbColorMap.Image = ((System.Drawing.Image)(Resources._checked));
            this.pbColorMap.Location = new System.Drawing.Point(0, 0);
            this.pbColorMap.Name = "pbColorMap";
            this.pbColorMap.Size = new System.Drawing.Size(64, 64);
            this.pbColorMap.TabIndex = 2;
            this.pbColorMap.TabStop = false;
            // 
            // kryptonPanel13
            // 
            this.kryptonPanel13.Controls.Add(this.btnSaveHeightmap);
            this.kryptonPanel13.Controls.Add(this.btnClearHeightMap);
            this.kryptonPanel13.Controls.Add(this.kryptonLabel3);
            this.kryptonPanel13.Controls.Add(this.lblHeightMap);
            this.kryptonPanel13.Controls.Add(this.kryptonPanel15);
            this.kryptonPanel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel13.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel13.Name = "kryptonPanel13";
            this.kryptonPanel13.Size = new System.Drawing.Size(235, 77);
            this.kryptonPanel13.TabIndex = 17;
            // 
            // btnSaveHeightmap
            // 
            this.btnSaveHeightmap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveHeightmap.Location = new System.Drawing.Point(172, 48);
            this.btnSaveHeightmap.Name = "btnSaveHeightmap";
            this.btnSaveHeightmap.Size = new System.Drawing.Size(25, 22);
            this.btnSaveHeightmap.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnSaveHeightmap.TabIndex = 13;
            this.btnSaveHeightmap.Values.Image = ((System.Drawing.Image)(Resources.save));
            this.btnSaveHeightmap.Values.Text = "";
            // 
            // btnClearHeightMap
            // 
            this.btnClearHeightMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearHeightMap.Location = new System.Drawing.Point(203, 48);
            this.btnClearHeightMap.Name = "btnClearHeightMap";
            this.btnClearHeightMap.Size = new System.Drawing.Size(25, 22);
            this.btnClearHeightMap.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnClearHeightMap.TabIndex = 13;
            this.btnClearHeightMap.Values.Image = ((System.Drawing.Image)(Resources.bin));
            this.btnClearHeightMap.Values.Text = "";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(79, 6);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(80, 20);
            this.kryptonLabel3.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel3.TabIndex = 12;
            this.kryptonLabel3.Values.Text = "Height Map";
            // 
            // lblHeightMap
            // 
            this.lblHeightMap.Location = new System.Drawing.Point(79, 24);
            this.lblHeightMap.Name = "lblHeightMap";
            this.lblHeightMap.Size = new System.Drawing.Size(79, 20);
            this.lblHeightMap.TabIndex = 12;
            this.lblHeightMap.Values.Text = "Texture Path";
            // 
            // kryptonPanel15
            // 
            this.kryptonPanel15.Controls.Add(this.kryptonBorderEdge7);
            this.kryptonPanel15.Controls.Add(this.kryptonBorderEdge8);
            this.kryptonPanel15.Controls.Add(this.kryptonBorderEdge21);
            this.kryptonPanel15.Controls.Add(this.kryptonBorderEdge22);
            this.kryptonPanel15.Controls.Add(this.pbHeightMap);
            this.kryptonPanel15.Location = new System.Drawing.Point(9, 6);
            this.kryptonPanel15.Name = "kryptonPanel15";
            this.kryptonPanel15.Size = new System.Drawing.Size(64, 64);
            this.kryptonPanel15.TabIndex = 11;
            // 
            // kryptonBorderEdge7
            // 
            this.kryptonBorderEdge7.AutoSize = false;
            this.kryptonBorderEdge7.Dock = System.Windows.Forms.DockStyle.Right;
            this.kryptonBorderEdge7.Location = new System.Drawing.Point(63, 1);
            this.kryptonBorderEdge7.Name = "kryptonBorderEdge7";
            this.kryptonBorderEdge7.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge7.Text = "kryptonBorderEdge7";
            // 
            // kryptonBorderEdge8
            // 
            this.kryptonBorderEdge8.AutoSize = false;
            this.kryptonBorderEdge8.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonBorderEdge8.Location = new System.Drawing.Point(0, 1);
            this.kryptonBorderEdge8.Name = "kryptonBorderEdge8";
            this.kryptonBorderEdge8.Size = new System.Drawing.Size(1, 62);
            this.kryptonBorderEdge8.Text = "kryptonBorderEdge8";
            // 
            // kryptonBorderEdge21
            // 
            this.kryptonBorderEdge21.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonBorderEdge21.Location = new System.Drawing.Point(0, 63);
            this.kryptonBorderEdge21.Name = "kryptonBorderEdge21";
            this.kryptonBorderEdge21.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge21.Text = "kryptonBorderEdge21";
            // 
            // kryptonBorderEdge22
            // 
            this.kryptonBorderEdge22.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge22.Location = new System.Drawing.Point(0, 0);
            this.kryptonBorderEdge22.Name = "kryptonBorderEdge22";
            this.kryptonBorderEdge22.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge22.Text = "kryptonBorderEdge22";
            // 
            // pbHeightMap
            // 
            this.pbHeightMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbHeightMap.Image = ((System.Drawing.Image)(Resources._checked));
            this.pbHeightMap.Location = new System.Drawing.Point(0, 0);
            this.pbHeightMap.Name = "pbHeightMap";
            this.pbHeightMap.Size = new System.Drawing.Size(64, 64);
            this.pbHeightMap.TabIndex = 2;
            this.pbHeightMap.TabStop = false;
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsFile,
            this.editToolStripMenuItem,
            this.veiwToolStripMenuItem,
            this.tsTools,
            this.terrainToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1020, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // tsFile
            // 
            this.tsFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNewLevel,
            this.tsOpenLevel,
            this.tsSwitchProject,
            this.tsSeperator1,
            this.tsSaveLevel,
            this.tsSaveLevelAs,
            this.toolStripSeparator15,
            this.tsClose});
            this.tsFile.Name = "tsFile";
            this.tsFile.Size = new System.Drawing.Size(37, 20);
            this.tsFile.Text = "&File";
            // 
            // tsNewLevel
            // 
            this.tsNewLevel.Image = ((System.Drawing.Image)(resources.GetObject("tsNewLevel.Image")));
            this.tsNewLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNewLevel.Name = "tsNewLevel";
            this.tsNewLevel.Size = new System.Drawing.Size(149, 22);
            this.tsNewLevel.Text = "New";
            this.tsNewLevel.ToolTipText = "Create a new scene within the current project.";
            // 
            // tsOpenLevel
            // 
            this.tsOpenLevel.Image = ((System.Drawing.Image)(resources.GetObject("tsOpenLevel.Image")));
            this.tsOpenLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenLevel.Name = "tsOpenLevel";
            this.tsOpenLevel.Size = new System.Drawing.Size(149, 22);
            this.tsOpenLevel.Text = "&Switch Scene";
            // 
            // tsSwitchProject
            // 
            this.tsSwitchProject.Image = ((System.Drawing.Image)(Resources.application));
            this.tsSwitchProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSwitchProject.Name = "tsSwitchProject";
            this.tsSwitchProject.Size = new System.Drawing.Size(149, 22);
            this.tsSwitchProject.Text = "&Switch Project";
            // 
            // tsSeperator1
            // 
            this.tsSeperator1.Name = "tsSeperator1";
            this.tsSeperator1.Size = new System.Drawing.Size(146, 6);
            // 
            // tsSaveLevel
            // 
            this.tsSaveLevel.Image = ((System.Drawing.Image)(resources.GetObject("tsSaveLevel.Image")));
            this.tsSaveLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSaveLevel.Name = "tsSaveLevel";
            this.tsSaveLevel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsSaveLevel.Size = new System.Drawing.Size(149, 22);
            this.tsSaveLevel.Text = "&Save";
            // 
            // tsSaveLevelAs
            // 
            this.tsSaveLevelAs.Name = "tsSaveLevelAs";
            this.tsSaveLevelAs.Size = new System.Drawing.Size(149, 22);
            this.tsSaveLevelAs.Text = "Save As...";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(146, 6);
            // 
            // tsClose
            // 
            this.tsClose.Name = "tsClose";
            this.tsClose.Size = new System.Drawing.Size(149, 22);
            this.tsClose.Text = "Exit";
            this.tsClose.Click += new System.EventHandler(this.tsClose_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator1,
            this.tsDuplicate,
            this.tsSelectAll});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = ((System.Drawing.Image)(Resources.Undo));
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.undoToolStripMenuItem.Text = "&Undo";
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = ((System.Drawing.Image)(Resources.Redo));
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.redoToolStripMenuItem.Text = "&Redo";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // tsDuplicate
            // 
            this.tsDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("tsDuplicate.Image")));
            this.tsDuplicate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDuplicate.Name = "tsDuplicate";
            this.tsDuplicate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.tsDuplicate.Size = new System.Drawing.Size(166, 22);
            this.tsDuplicate.Text = "Duplicate";
            // 
            // tsSelectAll
            // 
            this.tsSelectAll.Name = "tsSelectAll";
            this.tsSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsSelectAll.Size = new System.Drawing.Size(166, 22);
            this.tsSelectAll.Text = "Select &All";
            // 
            // veiwToolStripMenuItem
            // 
            this.veiwToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsViewSelected,
            this.toolStripSeparator16,
            this.tsSolid,
            this.tsWire});
            this.veiwToolStripMenuItem.Name = "veiwToolStripMenuItem";
            this.veiwToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.veiwToolStripMenuItem.Text = "&View";
            // 
            // tsViewSelected
            // 
            this.tsViewSelected.Name = "tsViewSelected";
            this.tsViewSelected.Size = new System.Drawing.Size(186, 22);
            this.tsViewSelected.Text = "View Selected";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(183, 6);
            // 
            // tsSolid
            // 
            this.tsSolid.Checked = true;
            this.tsSolid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsSolid.Name = "tsSolid";
            this.tsSolid.Size = new System.Drawing.Size(186, 22);
            this.tsSolid.Text = "Solid Rendering";
            // 
            // tsWire
            // 
            this.tsWire.Name = "tsWire";
            this.tsWire.Size = new System.Drawing.Size(186, 22);
            this.tsWire.Text = "Wireframe Rendering";
            // 
            // tsTools
            // 
            this.tsTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewSceneToolStripMenuItem,
            this.viewModelsToolStripMenuItem,
            this.viewPropertiesToolStripMenuItem,
            this.toolStripSeparator19,
            this.tsSnapToGrid,
            this.toolStripSeparator17,
            this.tsTranslateTool,
            this.tsRotateTool,
            this.tsScaleTool,
            this.toolStripSeparator18,
            this.btnRandomScale,
            this.btnRandomRotation,
            this.toolStripSeparator10,
            this.tsOptions});
            this.tsTools.Name = "tsTools";
            this.tsTools.Size = new System.Drawing.Size(48, 20);
            this.tsTools.Text = "&Tools";
            // 
            // viewSceneToolStripMenuItem
            // 
            this.viewSceneToolStripMenuItem.Name = "viewSceneToolStripMenuItem";
            this.viewSceneToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.viewSceneToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.viewSceneToolStripMenuItem.Text = "Scene";
            this.viewSceneToolStripMenuItem.Click += new System.EventHandler(this.viewSceneToolStripMenuItem_Click_1);
            // 
            // viewModelsToolStripMenuItem
            // 
            this.viewModelsToolStripMenuItem.Name = "viewModelsToolStripMenuItem";
            this.viewModelsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.viewModelsToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.viewModelsToolStripMenuItem.Text = "Models";
            this.viewModelsToolStripMenuItem.Click += new System.EventHandler(this.viewModelsToolStripMenuItem_Click_1);
            // 
            // viewPropertiesToolStripMenuItem
            // 
            this.viewPropertiesToolStripMenuItem.Name = "viewPropertiesToolStripMenuItem";
            this.viewPropertiesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.viewPropertiesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.viewPropertiesToolStripMenuItem.Text = "Properties";
            this.viewPropertiesToolStripMenuItem.Click += new System.EventHandler(this.viewPropertiesToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(186, 6);
            // 
            // tsSnapToGrid
            // 
            this.tsSnapToGrid.Name = "tsSnapToGrid";
            this.tsSnapToGrid.Size = new System.Drawing.Size(189, 22);
            this.tsSnapToGrid.Text = "Snap to Grid";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(186, 6);
            // 
            // tsTranslateTool
            // 
            this.tsTranslateTool.Name = "tsTranslateTool";
            this.tsTranslateTool.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.tsTranslateTool.Size = new System.Drawing.Size(189, 22);
            this.tsTranslateTool.Text = "Translate Tool";
            // 
            // tsRotateTool
            // 
            this.tsRotateTool.Name = "tsRotateTool";
            this.tsRotateTool.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.tsRotateTool.Size = new System.Drawing.Size(189, 22);
            this.tsRotateTool.Text = "Rotate Tool";
            // 
            // tsScaleTool
            // 
            this.tsScaleTool.Name = "tsScaleTool";
            this.tsScaleTool.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.tsScaleTool.Size = new System.Drawing.Size(189, 22);
            this.tsScaleTool.Text = "Scale Tool";
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(186, 6);
            // 
            // btnRandomScale
            // 
            this.btnRandomScale.Name = "btnRandomScale";
            this.btnRandomScale.Size = new System.Drawing.Size(189, 22);
            this.btnRandomScale.Text = "Randomize Scales";
            // 
            // btnRandomRotation
            // 
            this.btnRandomRotation.Name = "btnRandomRotation";
            this.btnRandomRotation.Size = new System.Drawing.Size(189, 22);
            this.btnRandomRotation.Text = "Randomize Rotations";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(186, 6);
            // 
            // tsOptions
            // 
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.Size = new System.Drawing.Size(189, 22);
            this.tsOptions.Text = "Preferences";
            // 
            // terrainToolStripMenuItem
            // 
            this.terrainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCreateSmallTerrain,
            this.btnCreateMediumTerrain,
            this.btnCreateLargeTerrain,
            this.toolStripSeparator7,
            this.generateColourMapToolStripMenuItem,
            this.smoothHeightMapToolStripMenuItem,
            this.generateNoiseToolStripMenuItem});
            this.terrainToolStripMenuItem.Name = "terrainToolStripMenuItem";
            this.terrainToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.terrainToolStripMenuItem.Text = "&Terrain";
            // 
            // btnCreateSmallTerrain
            // 
            this.btnCreateSmallTerrain.Name = "btnCreateSmallTerrain";
            this.btnCreateSmallTerrain.Size = new System.Drawing.Size(196, 22);
            this.btnCreateSmallTerrain.Text = "Create Small Terrain";
            // 
            // btnCreateMediumTerrain
            // 
            this.btnCreateMediumTerrain.Name = "btnCreateMediumTerrain";
            this.btnCreateMediumTerrain.Size = new System.Drawing.Size(196, 22);
            this.btnCreateMediumTerrain.Text = "Create Medium Terrain";
            // 
            // btnCreateLargeTerrain
            // 
            this.btnCreateLargeTerrain.Name = "btnCreateLargeTerrain";
            this.btnCreateLargeTerrain.Size = new System.Drawing.Size(196, 22);
            this.btnCreateLargeTerrain.Text = "Create Large Terrain";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(193, 6);
            // 
            // generateColourMapToolStripMenuItem
            // 
            this.generateColourMapToolStripMenuItem.Name = "generateColourMapToolStripMenuItem";
            this.generateColourMapToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.generateColourMapToolStripMenuItem.Text = "&Generate Colour Map";
            // 
            // smoothHeightMapToolStripMenuItem
            // 
            this.smoothHeightMapToolStripMenuItem.Name = "smoothHeightMapToolStripMenuItem";
            this.smoothHeightMapToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.smoothHeightMapToolStripMenuItem.Text = "&Smooth HeightMap";
            // 
            // generateNoiseToolStripMenuItem
            // 
            this.generateNoiseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.perlinToolStripMenuItem,
            this.randomToolStripMenuItem,
            this.overlayToolStripMenuItem});
            this.generateNoiseToolStripMenuItem.Name = "generateNoiseToolStripMenuItem";
            this.generateNoiseToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.generateNoiseToolStripMenuItem.Text = "Generate Noise";
            // 
            // perlinToolStripMenuItem
            // 
            this.perlinToolStripMenuItem.Name = "perlinToolStripMenuItem";
            this.perlinToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.perlinToolStripMenuItem.Text = "Perlin";
            // 
            // randomToolStripMenuItem
            // 
            this.randomToolStripMenuItem.Name = "randomToolStripMenuItem";
            this.randomToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.randomToolStripMenuItem.Text = "Random";
            // 
            // overlayToolStripMenuItem
            // 
            this.overlayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.perlinToolStripMenuItem1,
            this.randomToolStripMenuItem1});
            this.overlayToolStripMenuItem.Name = "overlayToolStripMenuItem";
            this.overlayToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.overlayToolStripMenuItem.Text = "Overlay";
            // 
            // perlinToolStripMenuItem1
            // 
            this.perlinToolStripMenuItem1.Name = "perlinToolStripMenuItem1";
            this.perlinToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
            this.perlinToolStripMenuItem1.Text = "Perlin";
            // 
            // randomToolStripMenuItem1
            // 
            this.randomToolStripMenuItem1.Name = "randomToolStripMenuItem1";
            this.randomToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
            this.randomToolStripMenuItem1.Text = "Random";
            // 
            // tsMain
            // 
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator2,
            this.btnUndo,
            this.btnRedo,
            this.toolStripSeparator3,
            this.btnCameras,
            this.btnViewSelected,
            this.toolStripSeparator4,
            this.toolStripLabel4,
            this.btnTranslate,
            this.btnRotate,
            this.btnScale,
            this.cbOrientation,
            this.btnSnapToGrid,
            this.toolStripSeparator6,
            this.lblGroup,
            this.cbRotationMode,
            this.lblRotateOrigin,
            this.cbOrigin,
            this.toolStripSeparator5,
            this.toolStripLabel1,
            this.cbPlacement});
            this.tsMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsMain.Location = new System.Drawing.Point(3, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(597, 25);
            this.tsMain.TabIndex = 1;
            this.tsMain.Text = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
            this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newToolStripButton.Text = "&New";
            this.newToolStripButton.ToolTipText = "New Scene";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.ToolTipText = "Switch Scene.";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.ToolTipText = "Save Scene";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUndo.Enabled = false;
            this.btnUndo.Image = ((System.Drawing.Image)(Resources.Undo));
            this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(23, 22);
            this.btnUndo.Text = "Undo";
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRedo.Enabled = false;
            this.btnRedo.Image = ((System.Drawing.Image)(Resources.Redo));
            this.btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(23, 22);
            this.btnRedo.Text = "Redo";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCameras
            // 
            this.btnCameras.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCameras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsFirstPerson,
            this.tsMaya});
            this.btnCameras.Image = ((System.Drawing.Image)(Resources.camera));
            this.btnCameras.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCameras.Name = "btnCameras";
            this.btnCameras.Size = new System.Drawing.Size(32, 22);
            this.btnCameras.Text = "toolStripSplitButton1";
            this.btnCameras.ToolTipText = "Change Camera Style";
            // 
            // tsFirstPerson
            // 
            this.tsFirstPerson.Name = "tsFirstPerson";
            this.tsFirstPerson.Size = new System.Drawing.Size(135, 22);
            this.tsFirstPerson.Text = "First Person";
            // 
            // tsMaya
            // 
            this.tsMaya.Checked = true;
            this.tsMaya.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsMaya.Name = "tsMaya";
            this.tsMaya.Size = new System.Drawing.Size(135, 22);
            this.tsMaya.Text = "Maya Style";
            // 
            // btnViewSelected
            // 
            this.btnViewSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnViewSelected.Image = ((System.Drawing.Image)(Resources.View_Selected));
            this.btnViewSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnViewSelected.Name = "btnViewSelected";
            this.btnViewSelected.Size = new System.Drawing.Size(23, 22);
            this.btnViewSelected.Text = "toolStripButton1";
            this.btnViewSelected.ToolTipText = "Center Camera on Selected";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(47, 22);
            this.toolStripLabel4.Text = "Gizmo :";
            // 
            // btnTranslate
            // 
            this.btnTranslate.Checked = true;
            this.btnTranslate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnTranslate.Image = ((System.Drawing.Image)(Resources.arrow_right));
            this.btnTranslate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTranslate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTranslate.Name = "btnTranslate";
            this.btnTranslate.Size = new System.Drawing.Size(23, 22);
            this.btnTranslate.Tag = "Translate";
            this.btnTranslate.ToolTipText = "Translate";
            // 
            // btnRotate
            // 
            this.btnRotate.Image = ((System.Drawing.Image)(Resources.arrow_refresh));
            this.btnRotate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRotate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(23, 22);
            this.btnRotate.ToolTipText = "Rotate";
            this.btnRotate.CheckedChanged += new System.EventHandler(this.btnRotate_CheckedChanged);
            // 
            // btnScale
            // 
            this.btnScale.Image = ((System.Drawing.Image)(Resources.arrow_out));
            this.btnScale.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnScale.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScale.Name = "btnScale";
            this.btnScale.Size = new System.Drawing.Size(23, 22);
            this.btnScale.ToolTipText = "Scale";
            // 
            // cbOrientation
            // 
            this.cbOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrientation.DropDownWidth = 75;
            this.cbOrientation.Items.AddRange(new object[] {
            "World",
            "Local",
            "Camera"});
            this.cbOrientation.Name = "cbOrientation";
            this.cbOrientation.Size = new System.Drawing.Size(75, 25);
            this.cbOrientation.ToolTipText = "Gizmo Orientation";
            // 
            // btnSnapToGrid
            // 
            this.btnSnapToGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSnapToGrid.Image = ((System.Drawing.Image)(Resources.Magnet));
            this.btnSnapToGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSnapToGrid.Name = "btnSnapToGrid";
            this.btnSnapToGrid.Size = new System.Drawing.Size(23, 22);
            this.btnSnapToGrid.Text = "Snap Selection to Grid";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator6.Visible = false;
            // 
            // lblGroup
            // 
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(92, 22);
            this.lblGroup.Text = "Rotation Mode :";
            this.lblGroup.Visible = false;
            // 
            // cbRotationMode
            // 
            this.cbRotationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRotationMode.DropDownWidth = 75;
            this.cbRotationMode.Items.AddRange(new object[] {
            "Per Object",
            "As Group"});
            this.cbRotationMode.Name = "cbRotationMode";
            this.cbRotationMode.Size = new System.Drawing.Size(85, 25);
            this.cbRotationMode.Visible = false;
            // 
            // lblRotateOrigin
            // 
            this.lblRotateOrigin.Name = "lblRotateOrigin";
            this.lblRotateOrigin.Size = new System.Drawing.Size(46, 22);
            this.lblRotateOrigin.Text = "Origin :";
            this.lblRotateOrigin.Visible = false;
            // 
            // cbOrigin
            // 
            this.cbOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrigin.DropDownWidth = 95;
            this.cbOrigin.Items.AddRange(new object[] {
            "World Origin",
            "Group Center"});
            this.cbOrigin.Name = "cbOrigin";
            this.cbOrigin.Size = new System.Drawing.Size(95, 25);
            this.cbOrigin.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(107, 22);
            this.toolStripLabel1.Text = "Object Placement :";
            // 
            // cbPlacement
            // 
            this.cbPlacement.AutoCompleteCustomSource.AddRange(new string[] {
            "Origin",
            "Clicked",
            "Camera"});
            this.cbPlacement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlacement.Items.AddRange(new object[] {
            "Origin",
            "Camera",
            "Clicked"});
            this.cbPlacement.Name = "cbPlacement";
            this.cbPlacement.Size = new System.Drawing.Size(75, 25);
            this.cbPlacement.ToolTipText = "Object Placement";
            // 
            // terrainTools
            // 
            this.terrainTools.CheckButtons.Add(this.btnRaise);
            this.terrainTools.CheckButtons.Add(this.btnLower);
            this.terrainTools.CheckButtons.Add(this.btnSmooth);
            this.terrainTools.CheckButtons.Add(this.btnFlatten);
            this.terrainTools.CheckButtons.Add(this.btnPaint);
            this.terrainTools.CheckButtons.Add(this.btnRamp);
            this.terrainTools.CheckedButton = this.btnRaise;
            // 
            // buttonSpecHeaderGroup3
            // 
            this.buttonSpecHeaderGroup3.Image = ((System.Drawing.Image)(Resources.save));
            this.buttonSpecHeaderGroup3.UniqueName = "4CC5FC09AC76401A4CC5FC09AC76401A";
            // 
            // AddObjectGroupMenu
            // 
            this.AddObjectGroupMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.AddObjectGroupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddObjectGroup});
            this.AddObjectGroupMenu.Name = "AddObjectGroupMenu";
            this.AddObjectGroupMenu.Size = new System.Drawing.Size(171, 26);
            // 
            // btnAddObjectGroup
            // 
            this.btnAddObjectGroup.Name = "btnAddObjectGroup";
            this.btnAddObjectGroup.Size = new System.Drawing.Size(170, 22);
            this.btnAddObjectGroup.Text = "Add Object Group";
            // 
            // Editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 722);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.background);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "Editor";
            this.Text = "Editor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Editor_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.background)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).EndInit();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            this.toolControl.ResumeLayout(false);
            this.tbScene.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2.Panel)).EndInit();
            this.kryptonHeaderGroup2.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2)).EndInit();
            this.kryptonHeaderGroup2.ResumeLayout(false);
            this.tbModels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).EndInit();
            this.kryptonHeaderGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).EndInit();
            this.kryptonHeaderGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5.Panel)).EndInit();
            this.kryptonHeaderGroup5.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5)).EndInit();
            this.kryptonHeaderGroup5.ResumeLayout(false);
            this.tbProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3.Panel)).EndInit();
            this.kryptonHeaderGroup3.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3)).EndInit();
            this.kryptonHeaderGroup3.ResumeLayout(false);
            this.tpTerrain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).EndInit();
            this.kryptonPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTerrain)).EndInit();
            this.pnlTerrain.ResumeLayout(false);
            this.pnlTerrain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel22)).EndInit();
            this.kryptonPanel22.ResumeLayout(false);
            this.kryptonPanel22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel23)).EndInit();
            this.kryptonPanel23.ResumeLayout(false);
            this.kryptonPanel23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel20)).EndInit();
            this.kryptonPanel20.ResumeLayout(false);
            this.kryptonPanel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).EndInit();
            this.kryptonPanel21.ResumeLayout(false);
            this.kryptonPanel21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).EndInit();
            this.kryptonPanel18.ResumeLayout(false);
            this.kryptonPanel18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).EndInit();
            this.kryptonPanel19.ResumeLayout(false);
            this.kryptonPanel19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel16)).EndInit();
            this.kryptonPanel16.ResumeLayout(false);
            this.kryptonPanel16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel17)).EndInit();
            this.kryptonPanel17.ResumeLayout(false);
            this.kryptonPanel17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTerrainTexture1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel24)).EndInit();
            this.kryptonPanel24.ResumeLayout(false);
            this.kryptonPanel24.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTerrainTexture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel10)).EndInit();
            this.kryptonPanel10.ResumeLayout(false);
            this.kryptonPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel25)).EndInit();
            this.kryptonPanel25.ResumeLayout(false);
            this.kryptonPanel25.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel13)).EndInit();
            this.kryptonPanel13.ResumeLayout(false);
            this.kryptonPanel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel15)).EndInit();
            this.kryptonPanel15.ResumeLayout(false);
            this.kryptonPanel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeightMap)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.terrainTools)).EndInit();
            this.AddObjectGroupMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Reading Control.Handle creates the viewport's native window if it does not exist yet, so
        /// callers get a usable handle even before the form is shown.
        /// </summary>
        public IntPtr ViewportHandle{
			get {return Viewport.Handle; }
		}
		
		/// <summary>
		/// Stays null until InitializeComponent replaces it with a container; Dispose relies on
		/// that null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Field initializers run before the constructor body, so both dialogs exist before
		/// InitializeComponent. The single instances are reused each time they are shown.
		/// </summary>
		public AddLightForm AddLightForm = new AddLightForm();
        public AddAssetForm AddAssetForm = new AddAssetForm();

        /// <summary>
        /// Core UI class, holds the main 3D viewport and all other UI Controls.
        /// Handles user interaction with the scene, applying changes to the scene.
        /// </summary>
		public Editor()
		{
            // Must come first, because every later line and all public control fields depend on
            // the controls it creates.
            InitializeComponent();

            // Drop-down lists start with SelectedIndex -1 and a blank box. Choosing index 0 gives
            // the defaults World orientation, World Origin, Per Object rotation and Origin
            // placement.
            cbOrientation.SelectedIndex = 0;
            cbOrigin.SelectedIndex = 0;
            cbRotationMode.SelectedIndex = 0;
            cbPlacement.SelectedIndex = 0;

            this.TopMost = false;

            // Wired here, not in the designer method, so that Resizing tracks interactive resizes
            // of the window.
            this.ResizeBegin += new EventHandler(Editor_ResizeBegin);
            this.ResizeEnd += new EventHandler(Editor_ResizeEnd);
            // Captures the designer height of the preview group (282) while it is still expanded,
            // so buttonSpecHeaderGroup2_Click can restore it after a collapse.
            previewWindowHeight = kryptonHeaderGroup5.Height;
        }

        private void Editor_ResizeBegin(object sender, EventArgs e) {
            Resizing = true;
        }

        private void Editor_ResizeEnd(object sender, EventArgs e) {
            Resizing = false;
        }

		//Close Form
		//***********************************************************
		void tsClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        void Viewport_Click(object sender, EventArgs e) {
            // Select gives the viewport keyboard focus, so key input reaches it after a click
            // instead of staying on the last focused panel control.
            Viewport.Select();
        }
        void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            // BeginInvoke posts DelayedClick to the message queue, so it runs after the tree view
            // finishes its own click handling. Focusing the viewport synchronously could leave
            // focus on the tree.
            this.BeginInvoke(new TreeNodeMouseClickEventHandler(DelayedClick), new object[] { sender, e });
        }
        void DelayedClick(object sender, TreeNodeMouseClickEventArgs e) {
            Viewport.Focus();
        }
        void Editor_FormClosing(object sender, FormClosingEventArgs e) {
            // Saves the Preferences settings on every FormClosing, even if a later handler sets
            // e.Cancel and the window stays open.
            Preferences.Default.Save();
        }

        private void viewSceneToolStripMenuItem_Click_1(object sender, EventArgs e) {
            // Index 0 is tbScene, bound to F1; the Models and Properties handlers below use 1 (F2)
            // and 2 (F3) in the same way.
            toolControl.SelectedIndex = 0;
        }

        private void viewModelsToolStripMenuItem_Click_1(object sender, EventArgs e) {
            toolControl.SelectedIndex = 1;
        }

        private void viewPropertiesToolStripMenuItem_Click_1(object sender, EventArgs e) {
            toolControl.SelectedIndex = 2;
        }

        private void btnRotate_CheckedChanged(object sender, EventArgs e) {
            // The chained assignment gives all five items the value of btnRotate.Checked, so the
            // separator, both labels and both combo boxes appear and disappear together.
            toolStripSeparator6.Visible = lblGroup.Visible = cbRotationMode.Visible = lblRotateOrigin.Visible = cbOrigin.Visible = btnRotate.Checked;
            // Mono does not widen the tool strip for the items shown, so they would overflow.
            tsMain.Width = tsMain.PreferredSize.Width;
        }

        int previewWindowHeight;
        /// <summary>
        /// Toggles the height of the bottom-docked preview group. When the group is not collapsed,
        /// it gets back the stored height, for example 282. When collapsed, it shrinks to its
        /// preferred height, which is mostly the header. kryptonHeaderGroup1, docked Fill, then
        /// takes the rest of the tab.
        /// </summary>
        private void buttonSpecHeaderGroup2_Click(object sender, EventArgs e) {
            // Suspending layout on tbModels batches the height change, so the docked asset tree
            // and preview are laid out once, at ResumeLayout.
            this.tbModels.SuspendLayout();
            if (!kryptonHeaderGroup5.Collapsed) {
                kryptonHeaderGroup5.Height = previewWindowHeight;
            } else {
                kryptonHeaderGroup5.Height = kryptonHeaderGroup5.PreferredSize.Height;
            }
            this.tbModels.ResumeLayout();
        }
    }
}
