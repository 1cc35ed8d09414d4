using System;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Names a new scene object; tbText comes prefilled with a free name. OK is enabled only while the
    /// name is not blank; the caller shows the form again while the name is taken.
    /// </summary>
    public partial class NewModelForm : Form
    {
        public NewModelForm()
        {
            InitializeComponent();
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = tbText.Text.Trim().Length > 0;
        }
    }
}
