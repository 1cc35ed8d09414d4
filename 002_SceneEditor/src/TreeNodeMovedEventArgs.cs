using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SceneEditor
{
    /// <summary>
    /// Signature for handlers notified when a tree node is moved.
    /// </summary>
    public delegate void TreeNodeMovedEventHandler(object sender, TreeNodeMovedEventArgs e);

    /// <summary>
    /// The nodes a drag moved, already at their new place, each followed by the nodes below it
    /// (so objects inside a moved group get their new group path too). NodePaths[i] is the new
    /// group path of Nodes[i]: its ancestors' Names from the root joined with '|', e.g.
    /// "Objects|Trees".
    /// </summary>
    public class TreeNodeMovedEventArgs : EventArgs
    {
        public List<TreeNode> Nodes { get; private set; }
        public List<string> NodePaths { get; private set; }

        public TreeNodeMovedEventArgs(List<TreeNode> movedNodes)
        {
            Nodes = new List<TreeNode>();
            NodePaths = new List<string>();
            foreach (TreeNode node in movedNodes)
                Add(node);
        }

        private void Add(TreeNode node)
        {
            string path = null;
            for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                path = path == null ? parent.Name : parent.Name + "|" + path;

            Nodes.Add(node);
            NodePaths.Add(path ?? string.Empty);
            foreach (TreeNode child in node.Nodes)
                Add(child);
        }
    }
}
