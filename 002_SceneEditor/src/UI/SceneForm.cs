using System;
using System.IO;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Lists the scene files (.scn) anywhere under the content folder, by their path below it, and
    /// returns the chosen one's full path in ScenePath.
    /// </summary>
    public partial class SceneForm : Form
    {
        readonly string[] scenePaths;

        public SceneForm(string contentDirectory)
        {
            InitializeComponent();
            scenePaths = Directory.GetFiles(contentDirectory, "*.scn", SearchOption.AllDirectories);
            foreach (string path in scenePaths)
            {
                lbScenes.Items.Add(path.Substring(contentDirectory.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            }
        }

        /// <summary>Full path of the chosen scene file, or null if none is chosen.</summary>
        public string ScenePath
        {
            get { return lbScenes.SelectedIndex < 0 ? null : scenePaths[lbScenes.SelectedIndex]; }
        }

        private void lbScenes_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lbScenes.SelectedIndex >= 0;
        }

        private void lbScenes_DoubleClick(object sender, EventArgs e)
        {
            if (lbScenes.SelectedIndex >= 0)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
