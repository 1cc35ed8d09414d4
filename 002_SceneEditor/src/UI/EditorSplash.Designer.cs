using System.Collections.Generic;

namespace SceneEditor.UI
{
    partial class EditorSplash
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public EditorSplash()
        {
            InitializeComponent();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.pnlBackground = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnRefreshProjects = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.lbProjects = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.hgScenes = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnAddScene = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnRemoveScene = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnRefreshScene = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.lbScenes = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.kryptonBorderEdge6 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge5 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge4 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonBorderEdge3 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.btnEdit = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.pbThumbnail = new System.Windows.Forms.PictureBox();
            this.lblDirectoryPath = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.btnChangeDirectory = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lblCreated = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblUpdated = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonManager1 = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).BeginInit();
            this.kryptonHeaderGroup1.Panel.SuspendLayout();
            this.kryptonHeaderGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgScenes)).BeginInit();
            this.hgScenes.Panel.SuspendLayout();
            this.hgScenes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbThumbnail)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.Controls.Add(this.kryptonHeaderGroup1);
            this.pnlBackground.Controls.Add(this.hgScenes);
            this.pnlBackground.Controls.Add(this.kryptonBorderEdge6);
            this.pnlBackground.Controls.Add(this.kryptonBorderEdge5);
            this.pnlBackground.Controls.Add(this.kryptonBorderEdge4);
            this.pnlBackground.Controls.Add(this.kryptonBorderEdge3);
            this.pnlBackground.Controls.Add(this.btnEdit);
            this.pnlBackground.Controls.Add(this.pbThumbnail);
            this.pnlBackground.Controls.Add(this.lblDirectoryPath);
            this.pnlBackground.Controls.Add(this.kryptonBorderEdge1);
            this.pnlBackground.Controls.Add(this.btnChangeDirectory);
            this.pnlBackground.Controls.Add(this.lblCreated);
            this.pnlBackground.Controls.Add(this.lblUpdated);
            this.pnlBackground.Controls.Add(this.kryptonLabel5);
            this.pnlBackground.Controls.Add(this.kryptonLabel4);
            this.pnlBackground.Controls.Add(this.lblName);
            this.pnlBackground.Controls.Add(this.kryptonLabel1);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Padding = new System.Windows.Forms.Padding(6);
            this.pnlBackground.Size = new System.Drawing.Size(538, 299);
            this.pnlBackground.TabIndex = 0;
            // 
            // kryptonHeaderGroup1
            // 
            this.kryptonHeaderGroup1.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnRefreshProjects});
            this.kryptonHeaderGroup1.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup1.Location = new System.Drawing.Point(9, 13);
            this.kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            // 
            // kryptonHeaderGroup1.Panel
            // 
            this.kryptonHeaderGroup1.Panel.Controls.Add(this.lbProjects);
            this.kryptonHeaderGroup1.Size = new System.Drawing.Size(230, 277);
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kryptonHeaderGroup1.TabIndex = 23;
            this.kryptonHeaderGroup1.ValuesPrimary.Heading = "Projects";
            this.kryptonHeaderGroup1.ValuesPrimary.Image = null;
            // 
            // btnRefreshProjects
            // 
            this.btnRefreshProjects.Image = global::SceneEditor.Properties.Resources.arrow_refresh;
            this.btnRefreshProjects.UniqueName = "A772897B46C749B01C95356E0C76C3CF";
            this.btnRefreshProjects.Click += new System.EventHandler(this.btnRefreshProjects_Click);
            // 
            // lbProjects
            // 
            this.lbProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbProjects.HorizontalScrollbar = true;
            this.lbProjects.Location = new System.Drawing.Point(0, 0);
            this.lbProjects.Name = "lbProjects";
            this.lbProjects.Size = new System.Drawing.Size(228, 250);
            this.lbProjects.Sorted = true;
            this.lbProjects.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.lbProjects.TabIndex = 17;
            this.lbProjects.SelectedIndexChanged += new System.EventHandler(this.lbProjects_SelectedIndexChanged);
            // 
            // hgScenes
            // 
            this.hgScenes.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnAddScene,
            this.btnRemoveScene,
            this.btnRefreshScene});
            this.hgScenes.Location = new System.Drawing.Point(245, 141);
            this.hgScenes.Name = "hgScenes";
            // 
            // hgScenes.Panel
            // 
            this.hgScenes.Panel.Controls.Add(this.lbScenes);
            this.hgScenes.Size = new System.Drawing.Size(188, 149);
            this.hgScenes.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.hgScenes.TabIndex = 11;
            this.hgScenes.ValuesPrimary.Heading = "Projects Scenes";
            this.hgScenes.ValuesPrimary.Image = null;
            this.hgScenes.ValuesSecondary.Heading = "";
            // 
            // btnAddScene
            // 
            this.btnAddScene.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.True;
            this.btnAddScene.HeaderLocation = ComponentFactory.Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnAddScene.Image = global::SceneEditor.Properties.Resources.add;
            this.btnAddScene.UniqueName = "5C646806F0224B185C646806F0224B18";
            this.btnAddScene.Click += new System.EventHandler(this.btnAddScene_Click);
            // 
            // btnRemoveScene
            // 
            this.btnRemoveScene.HeaderLocation = ComponentFactory.Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnRemoveScene.Image = global::SceneEditor.Properties.Resources.bin;
            this.btnRemoveScene.UniqueName = "3F6F362C0BCA4E733F6F362C0BCA4E73";
            this.btnRemoveScene.Click += new System.EventHandler(this.btnRemoveScene_Click);
            // 
            // btnRefreshScene
            // 
            this.btnRefreshScene.Image = global::SceneEditor.Properties.Resources.arrow_refresh;
            this.btnRefreshScene.UniqueName = "384AF800109A49D8DD8BFDCBCBDA8A93";
            this.btnRefreshScene.Click += new System.EventHandler(this.btnRefreshScene_Click);
            // 
            // lbScenes
            // 
            this.lbScenes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbScenes.Location = new System.Drawing.Point(0, 0);
            this.lbScenes.Name = "lbScenes";
            this.lbScenes.Size = new System.Drawing.Size(186, 97);
            this.lbScenes.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
            this.lbScenes.TabIndex = 8;
            // 
            // kryptonBorderEdge6
            // 
            this.kryptonBorderEdge6.AutoSize = false;
            this.kryptonBorderEdge6.Location = new System.Drawing.Point(308, 71);
            this.kryptonBorderEdge6.Name = "kryptonBorderEdge6";
            this.kryptonBorderEdge6.Size = new System.Drawing.Size(1, 64);
            this.kryptonBorderEdge6.Text = "kryptonBorderEdge1";
            // 
            // kryptonBorderEdge5
            // 
            this.kryptonBorderEdge5.AutoSize = false;
            this.kryptonBorderEdge5.Location = new System.Drawing.Point(245, 71);
            this.kryptonBorderEdge5.Name = "kryptonBorderEdge5";
            this.kryptonBorderEdge5.Size = new System.Drawing.Size(1, 64);
            this.kryptonBorderEdge5.Text = "kryptonBorderEdge1";
            // 
            // kryptonBorderEdge4
            // 
            this.kryptonBorderEdge4.AutoSize = false;
            this.kryptonBorderEdge4.Location = new System.Drawing.Point(245, 134);
            this.kryptonBorderEdge4.Name = "kryptonBorderEdge4";
            this.kryptonBorderEdge4.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge4.Text = "kryptonBorderEdge1";
            // 
            // kryptonBorderEdge3
            // 
            this.kryptonBorderEdge3.AutoSize = false;
            this.kryptonBorderEdge3.Location = new System.Drawing.Point(245, 71);
            this.kryptonBorderEdge3.Name = "kryptonBorderEdge3";
            this.kryptonBorderEdge3.Size = new System.Drawing.Size(64, 1);
            this.kryptonBorderEdge3.Text = "kryptonBorderEdge1";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(439, 265);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(90, 25);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Values.Text = "Open";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pbThumbnail
            // 
            this.pbThumbnail.BackColor = System.Drawing.Color.Transparent;
            this.pbThumbnail.Location = new System.Drawing.Point(245, 71);
            this.pbThumbnail.Name = "pbThumbnail";
            this.pbThumbnail.Size = new System.Drawing.Size(64, 64);
            this.pbThumbnail.TabIndex = 7;
            this.pbThumbnail.TabStop = false;
            // 
            // lblDirectoryPath
            // 
            this.lblDirectoryPath.AutoSize = false;
            this.lblDirectoryPath.Location = new System.Drawing.Point(245, 37);
            this.lblDirectoryPath.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDirectoryPath.Name = "lblDirectoryPath";
            this.lblDirectoryPath.Size = new System.Drawing.Size(284, 20);
            this.lblDirectoryPath.TabIndex = 5;
            this.lblDirectoryPath.Values.ExtraText = "\r\n";
            this.lblDirectoryPath.Values.Text = "C:\\Users\\User\\Documents\\Visual Studio 2008\\Projects\\";
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.AutoSize = false;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(245, 64);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(284, 1);
            this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
            // 
            // btnChangeDirectory
            // 
            this.btnChangeDirectory.Location = new System.Drawing.Point(459, 9);
            this.btnChangeDirectory.Name = "btnChangeDirectory";
            this.btnChangeDirectory.Size = new System.Drawing.Size(70, 24);
            this.btnChangeDirectory.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeDirectory.TabIndex = 4;
            this.btnChangeDirectory.Values.Text = "Change";
            this.btnChangeDirectory.Click += new System.EventHandler(this.btnChangeDirectory_Click);
            // 
            // lblCreated
            // 
            this.lblCreated.Location = new System.Drawing.Point(396, 119);
            this.lblCreated.Margin = new System.Windows.Forms.Padding(1, 3, 3, 1);
            this.lblCreated.Name = "lblCreated";
            this.lblCreated.Size = new System.Drawing.Size(119, 16);
            this.lblCreated.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreated.TabIndex = 3;
            this.lblCreated.Values.Text = "Mon Jan 01 00:00 am";
            // 
            // lblUpdated
            // 
            this.lblUpdated.Location = new System.Drawing.Point(396, 99);
            this.lblUpdated.Margin = new System.Windows.Forms.Padding(1, 3, 3, 1);
            this.lblUpdated.Name = "lblUpdated";
            this.lblUpdated.Size = new System.Drawing.Size(119, 16);
            this.lblUpdated.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdated.TabIndex = 3;
            this.lblUpdated.Values.Text = "Mon Jan 01 00:00 am";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(315, 99);
            this.kryptonLabel5.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(77, 16);
            this.kryptonLabel5.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel5.TabIndex = 3;
            this.kryptonLabel5.Values.Text = "Last Updated";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(315, 119);
            this.kryptonLabel4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(77, 16);
            this.kryptonLabel4.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel4.TabIndex = 3;
            this.kryptonLabel4.Values.Text = "Date Created";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(315, 71);
            this.lblName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(43, 20);
            this.lblName.TabIndex = 3;
            this.lblName.Values.Text = "Name";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(245, 13);
            this.kryptonLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(102, 20);
            this.kryptonLabel1.TabIndex = 3;
            this.kryptonLabel1.Values.Text = "Project Directory";
            // 
            // kryptonManager1
            // 
            this.kryptonManager1.GlobalAllowFormChrome = false;
            this.kryptonManager1.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2010Silver;
            // 
            // EditorSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(538, 299);
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditorSplash";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to The Editor";
            this.Load += new System.EventHandler(this.EditorSplash_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            this.kryptonHeaderGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).EndInit();
            this.kryptonHeaderGroup1.ResumeLayout(false);
            this.hgScenes.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgScenes)).EndInit();
            this.hgScenes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbThumbnail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlBackground;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnChangeDirectory;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private System.Windows.Forms.PictureBox pbThumbnail;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDirectoryPath;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnEdit;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblName;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge6;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge5;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge4;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblCreated;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblUpdated;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnAddScene;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgScenes;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lbScenes;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnRemoveScene;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lbProjects;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnRefreshScene;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnRefreshProjects;
        private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager1;

        public bool NewScene
        {
            get { return newScene; }
            set { newScene = value; }
        }
        public string ProjectPath
        {
            get { return projectPath; }
        }
        public string ContentPath
        {
            get { return contentPath; }
        }
        public string ScenePath
        {
            get { return scenePath; }
        }
        private string projectFolder;
        private string projectPath;
        private string contentPath;
        private string scenePath;
        private bool newScene;
        private List<string> sceneNames;   
    }
}
