using System;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Asks for a name: the caller sets the caption (Text), the prompt (lblText) and may prefill tbText.
    /// OK returns DialogResult.OK and is enabled only while the name is not blank, since every caller
    /// needs a name.
    /// </summary>
    public partial class TextEntryForm : Form
    {
        public TextEntryForm()
        {
            InitializeComponent();
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = tbText.Text.Trim().Length > 0;
        }
    }
}
