using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>An empty dialog: the editor only constructs it.</summary>
    public partial class AddLightForm : Form
    {
        public AddLightForm()
        {
            InitializeComponent();
        }
    }
}
