using System;
using System.Drawing;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Grid and camera preferences: show grid, grid line count (1-1000), spacing (1-10000), colour and
    /// camera speed (0-100000). The editor fills the controls before showing it and reads them on OK.
    /// </summary>
    public partial class PreferencesForm : Form
    {
        public PreferencesForm()
        {
            InitializeComponent();
        }

        /// <summary>A button showing SelectedColor that lets the user pick another with a ColorDialog.</summary>
        public class ColorButton : Button
        {
            Color selectedColor;

            public Color SelectedColor
            {
                get { return selectedColor; }
                set { selectedColor = value; BackColor = value; }
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                using (ColorDialog dialog = new ColorDialog { Color = selectedColor, FullOpen = true })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        SelectedColor = dialog.Color;
                    }
                }
            }
        }
    }
}
