using System;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>The About box: the program's name and an OK button that closes it (it is shown modeless).</summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
