using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// Modeless progress window. Work runs on (or reports through) the public backgroundWorker, whose
    /// progress, a percentage, moves the bar.
    /// </summary>
    public partial class LoadingForm : Form
    {
        public LoadingForm()
        {
            InitializeComponent();
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Min(100, Math.Max(0, e.ProgressPercentage));
            progressBar.Update();
        }
    }
}
