using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Asks for a range: tbMin and tbMax (0 to 100 in steps of 0.1; the caller sets values and decimals).
    /// </summary>
    public partial class MinMaxForm : Form
    {
        public MinMaxForm()
        {
            InitializeComponent();
        }
    }
}
