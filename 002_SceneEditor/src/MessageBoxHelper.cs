/*
 * Wraps the editor's fixed prompts in MessageBox.Show calls, each with its own caption, buttons
 * and icon, and hands back the chosen DialogResult for the caller to branch on.
 */
using System.Windows.Forms;

namespace SceneEditor
{
    /// <summary>
    /// The editor's standard questions and messages; each returns the button the user chose.
    /// </summary>
    public static class MessageBoxHelper
    {
        public static DialogResult ShowTryBuildContent()
        {
            return MessageBox.Show("Would you like to build the project's content now?", "Build Content", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// A generic message that gives no detail of which error happened.
        /// </summary>
        public static DialogResult ShowErrorOccured()
        {
            return MessageBox.Show("An error occurred.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Yes, No and Cancel give three results here, unlike the two-button questions.
        /// </summary>
        public static DialogResult ShowSaveTerrainChanges()
        {
            return MessageBox.Show("The terrain's height map has changed. Would you like to save it?", "Save Terrain", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowSaveColorMapChanges()
        {
            return MessageBox.Show("The terrain's colour map has changed. Would you like to save it?", "Save Colour Map", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Yes means overwrite; this is the only message here shown with a warning icon.
        /// </summary>
        public static DialogResult ShowFileExists()
        {
            return MessageBox.Show("The file already exists. Would you like to overwrite it?", "File Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowFileNotFound()
        {
            return MessageBox.Show("The file could not be found.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Only informs: OK is the sole button, so the result carries no choice.
        /// </summary>
        public static DialogResult ShowHeightmapWrongSize()
        {
            return MessageBox.Show("The map must be square, with a side that is a power of two (e.g. 512 x 512).", "Wrong Size", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
