using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>An empty dialog: the editor only constructs it.</summary>
    public partial class ViewSettingsForm : Form
    {
        public ViewSettingsForm()
        {
            InitializeComponent();
        }
    }
}
