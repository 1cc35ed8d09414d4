using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Picks the model files (.x, .fbx) to import into the content folder BaseImportPath. On OK,
    /// FullFilePaths holds the chosen files and FilePaths, at the same index, each one's name without
    /// its ending (its name under BaseImportPath). The form is reused: every showing starts with an
    /// empty list, and every OK fills both lists anew.
    /// </summary>
    public partial class AddAssetForm : Form
    {
        string baseImportPath;

        public AddAssetForm()
        {
            InitializeComponent();
        }

        /// <summary>The content folder (for example "Models") the files are imported into.</summary>
        public string BaseImportPath
        {
            get { return baseImportPath; }
            set { baseImportPath = value; lblImportPath.Text = "Import into: " + value; }
        }

        /// <summary>Names without ending, one per file in FullFilePaths.</summary>
        public List<string> FilePaths { get; } = new List<string>();

        /// <summary>Full paths of the chosen files.</summary>
        public List<string> FullFilePaths { get; } = new List<string>();

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                lbFiles.Items.Clear();
                btnOK.Enabled = false;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (string file in openFileDialog.FileNames)
                {
                    if (!lbFiles.Items.Contains(file))
                    {
                        lbFiles.Items.Add(file);
                    }
                }
                btnOK.Enabled = lbFiles.Items.Count > 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            FilePaths.Clear();
            FullFilePaths.Clear();
            foreach (string file in lbFiles.Items)
            {
                FullFilePaths.Add(file);
                FilePaths.Add(Path.GetFileNameWithoutExtension(file));
            }
            DialogResult = DialogResult.OK;
        }
    }
}
