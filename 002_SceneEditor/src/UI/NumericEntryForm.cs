using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Asks for a number: the caller sets the prompt (lblText) and tbValue's Minimum, Maximum and Value.
    /// </summary>
    public partial class NumericEntryForm : Form
    {
        public NumericEntryForm()
        {
            InitializeComponent();
        }
    }
}
