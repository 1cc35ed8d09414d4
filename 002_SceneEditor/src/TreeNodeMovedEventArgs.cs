using System.Windows.Forms;

namespace SceneEditor
{
    /// <summary>
    /// Signature for handlers notified when a tree node is moved.
    /// </summary>
    public delegate void TreeNodeMovedEventHandler(object sender, TreeNodeMovedEventArgs e);
}
