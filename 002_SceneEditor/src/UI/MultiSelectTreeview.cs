using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SceneEditor.UI
{
    /// <summary>
    /// The selection is kept in selectedNodes and shown with highlight colours. Native selection is
    /// cancelled and base.SelectedNode kept null. Nodes can be reordered by dragging, with drop
    /// markers drawn over the control.
    /// </summary>
    public class MultiSelectTreeview : TreeView
      {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(
          IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        private const Int32 MAPSIZE = 128;
        private StringBuilder NewNodeMap = new StringBuilder(MAPSIZE);
        /// <summary>
        /// Holds the drop slot from the last OnDragOver, e.g. "1|3". It is empty when a drag enters
        /// and while the cursor is over the dragged node's own subtree.
        /// </summary>
        private string NodeMap;
        private List<TreeNode> selectedNodes = null;
        /// <summary>
        /// Anchor for keyboard moves and Shift ranges: the node most recently toggled on. Toggling
        /// a node off does not move the anchor.
        /// </summary>
        private TreeNode selectedNode;
        private event TreeNodeMovedEventHandler NodeMovedEvent;

        /// <summary>
        /// The getter hands out the internal list itself. Setting replaces the selection: the last
        /// node of the value becomes the anchor, and null just clears it.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get { return selectedNodes; }
            set
            {
                ClearSelectedNodes();
                if (value != null)
                {
                    foreach (TreeNode node in value)
                    {
                        ToggleNode(node, true);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the base property. Setting clears the selection and then selects through
        /// SelectNode, so null leaves nothing selected.
        /// </summary>
        public TreeNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                ClearSelectedNodes();

                if (value != null)
                    SelectNode(value);
            }
        }

        public event TreeNodeMovedEventHandler NodeMoved
        {
            add { NodeMovedEvent += value; }
            remove { NodeMovedEvent -= value; }
        }

        public MultiSelectTreeview()
          : base()
        {
            this.selectedNodes = new List<TreeNode>();
            base.SelectedNode = null;
            // Assigning a sorter sorts the tree; siblings are ordered by ImageIndex and then by
            // Text.
            TreeViewNodeSorter = new NodeSorter();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                // Gives keyboard handling an anchor: the first visible node is selected when focus
                // arrives with nothing selected.
                if (this.selectedNode == null && this.TopNode != null)
                {
                    this.ToggleNode(this.TopNode, true);
                }

                base.OnGotFocus(e);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.SelectedNode = null;
                TreeNode node = GetNodeAt(e.Location);
                if (node != null)
                {
                    // Make sure the image of the node (if present) has been clicked
                    int imageXLocation = node.Bounds.X;
                    // The hit area runs from the node's left edge to 10 pixels past its right
                    // edge, both exclusive. With Bounds.X 40 and Right 100, X from 41 to 109 is
                    // accepted.
                    int imageRightXLocation = node.Bounds.Right + 10;

                    if (e.Location.X > imageXLocation && e.Location.X < imageRightXLocation)
                    {
                        // Select single node
                        if (Control.ModifierKeys == Keys.None && selectedNodes.Contains(node))
                        {
                            ;
                        }
                        else
                            SelectNode(node);
                    }
                }

                base.OnMouseDown(e);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                TreeNode node = GetNodeAt(e.Location);
                if (node != null)
                {
                    // Select single node
                    if (Control.ModifierKeys == Keys.None && selectedNodes.Contains(node))
                    {
                        // Make sure the image of the node (if present) has been clicked
                        int imageXLocation = node.Bounds.X;
                        int imageRightXLocation = node.Bounds.Right + 10;

                        // Finishes a plain click deferred by OnMouseDown: if no drag happened in
                        // between, the selection collapses to this node.
                        if (e.Location.X > imageXLocation && e.Location.X < imageRightXLocation)
                        {
                            SelectNode(node);
                        }
                    }
                }

                base.OnMouseUp(e);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            try
            {
                TreeNode node = e.Item as TreeNode;
                // Is node being dragged node?
                if (node != null)
                {
                    // Dragging an unselected node makes it the whole selection.
                    if (!selectedNodes.Contains(node))
                    {
                        SelectSingleNode(node);
                        ToggleNode(node, true);
                    }
                }

                if (this.AllowDrop)
                {
                    // Nodes whose Tag is true cannot be dragged. A Tag that is not a bool throws
                    // on the cast and ends in HandleException.
                    if ((e.Item as TreeNode).Tag == null ||
                        ((e.Item as TreeNode).Tag != null && !((bool)(e.Item as TreeNode).Tag)))
                    {
                        // DoDragDrop runs the whole drag loop, so OnDragOver and OnDragDrop have
                        // finished before it returns.
                        DoDragDrop(e.Item, DragDropEffects.Move);
                    }
                }

                base.OnItemDrag(e);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            try
            {
                base.SelectedNode = null;
                // Every native selection is cancelled; selection exists only in selectedNodes.
                e.Cancel = true;
                base.OnBeforeSelect(e);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            try
            {
                base.OnAfterSelect(e);
                base.SelectedNode = null;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Check only shift is pressed alone
            if (e.KeyCode == Keys.ShiftKey) return;
            // This is an exact match: Shift together with Ctrl or Alt counts as false.
            Boolean shiftOnly = ((Control.ModifierKeys == Keys.Shift));

            try
            {
                if (selectedNode == null && this.TopNode != null)
                {
                    ToggleNode(this.TopNode, true);
                }

                if (selectedNode == null) return;

                if (e.KeyCode == Keys.Left)
                {
                    // Collapse or move selection to parent
                    if (selectedNode.IsExpanded && selectedNode.Nodes.Count > 0)
                        selectedNode.Collapse();
                    else if (selectedNode.Parent != null)
                        SelectSingleNode(selectedNode.Parent);
                }
                else if (e.KeyCode == Keys.Right)
                {
                    // Expand or move to first child
                    if (!selectedNode.IsExpanded)
                        selectedNode.Expand();
                    else
                        SelectSingleNode(selectedNode.FirstNode);
                }
                else if (e.KeyCode == Keys.Up)
                {
                    // Move up
                    if (selectedNode.PrevVisibleNode != null)
                    {
                        // SelectNode applies the held modifiers, so Up and Down with Shift or Ctrl
                        // extend or toggle the selection. The other keys mostly replace it.
                        this.SelectNode(selectedNode.PrevVisibleNode);
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    // Move down
                    if (selectedNode.NextVisibleNode != null)
                    {
                        this.SelectNode(selectedNode.NextVisibleNode);
                    }
                }
                else if (e.KeyCode == Keys.Home)
                {
                    // Move to first node in current level
                    if (shiftOnly)
                    {
                        // With Shift held, SelectNode selects the range from the anchor to the
                        // first sibling.
                        if (selectedNode.Parent == null)
                        {
                            if (this.Nodes.Count > 0)
                                SelectNode(Nodes[0]);
                        }
                        else
                            SelectNode(selectedNode.Parent.FirstNode);
                    }
                    else
                    {
                        if (this.Nodes.Count > 0)
                            SelectSingleNode(Nodes[0]);
                    }
                }
                else if (e.KeyCode == Keys.End)
                {
                    // Move to last node in current level
                    if (shiftOnly)
                    {
                        if (selectedNode.Parent == null)
                        {
                            if (this.Nodes.Count > 0)
                                SelectNode(Nodes[this.Nodes.Count - 1]);
                        }
                        else
                            SelectNode(selectedNode.Parent.LastNode);
                    }
                    else
                    {
                        if (this.Nodes.Count > 0)
                        {
                            // Starts at the last root and descends through expanded last
                            // children.
                            TreeNode node = Nodes[this.Nodes.Count - 1];
                            while (node.IsExpanded && node.LastNode != null)
                            {
                                node = node.LastNode;
                            }
                            this.SelectSingleNode(node);
                        }
                    }
                }
                else if (e.KeyCode == Keys.PageUp)
                {
                    int visibleCount = this.VisibleCount;
                    TreeNode node = selectedNode;
                    // Moves at most VisibleCount nodes and stops at the first visible node; with
                    // VisibleCount 12 that is up to 12 steps.
                    while (visibleCount > 0 && node.PrevVisibleNode != null)
                    {
                        node = node.PrevVisibleNode;
                        visibleCount--;
                    }
                    SelectSingleNode(node);
                }
                else if (e.KeyCode == Keys.PageDown)
                {
                    int visibleCount = this.VisibleCount;
                    TreeNode node = selectedNode;
                    while (visibleCount > 0 && node.NextVisibleNode != null)
                    {
                        node = node.NextVisibleNode;
                        visibleCount--;
                    }
                    SelectSingleNode(node);
                }
                else
                {
                    // Search for best match
                    string key = ((char)e.KeyValue).ToString();

                    TreeNode node = selectedNode;
                    while (node.NextVisibleNode != null)
                    {
                        node = node.NextVisibleNode;
                        if (node.Text.StartsWith(key))
                        {
                            this.SelectSingleNode(node);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Drops use the NodeMap left by the last OnDragOver. Every segment but the last is a child
        /// index walked down from the root, and the last is the insertion index in the collection
        /// reached. For "1|3" the selection goes into Nodes[1].Nodes at index 3. An empty map drops
        /// nothing; OnDragEnter sets it empty, and OnDragOver while the cursor is inside the
        /// dragged subtree.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                if (!String.IsNullOrEmpty(NodeMap))
                {
                    String[] strPathNodes = NodeMap.Split(new Char[] { '|' });

                    TreeNodeCollection MovingNodeCollection = Nodes;
                    TreeNode MovingNode = null;
                    //get the target node
                    int i = 0;
                    for (; i < strPathNodes.Length - 1; i++)
                    {
                        //When we'll delete the node, we'll lose this information
                        //So store the path to the NODE
                        MovingNode = MovingNodeCollection[int.Parse(strPathNodes[i])];

                        MovingNodeCollection = MovingNodeCollection[int.Parse(strPathNodes[i])].Nodes;
                    }
                    //Now we know where to move it
                    if (MovingNodeCollection != null)
                    {
                        List<TreeNode> movedNodes = new List<TreeNode>();

                        // Walking the selection backwards and inserting each node at the same
                        // index keeps the moved nodes in selection order. With A, B, C selected, C
                        // goes in first, then B lands before it, then A before that.
                        for (i = selectedNodes.Count - 1; i >= 0; i--)
                        {
                            // Colours are reset before cloning because Clone copies BackColor and
                            // ForeColor. Without this, the copies would keep the highlight without
                            // being in the selection list.
                            selectedNodes[i].ForeColor = this.ForeColor;
                            selectedNodes[i].BackColor = this.BackColor;

                            // The node that receives the drop stays where it is, so it is never
                            // moved into itself.
                            if (MovingNode == selectedNodes[i])
                            {
                                continue;
                            }

                            //Insert a node
                            TreeNode CopyNode = (TreeNode)selectedNodes[i].Clone();
                            MovingNodeCollection.Insert(int.Parse(strPathNodes[strPathNodes.Length - 1]), CopyNode);
                            movedNodes.Add(CopyNode);

                            selectedNodes[i].Remove();

                        }

                        if (NodeMovedEvent != null && movedNodes.Count > 0)
                            NodeMovedEvent(this, new TreeNodeMovedEventArgs(movedNodes));

                            //Expand the node
                            if (MovingNode != null)
                                MovingNode.Expand();

                        // selectedNodes now refers to removed nodes, so the selection is emptied.
                        ClearSelectedNodes();
                    }
                }
            }

            ClearSelectedNodes();

            base.OnDragDrop(e);
        }

        /// <summary>
        /// Markers are repainted only when the drop slot changes. SetMapsEqual compares the freshly
        /// built map with NodeMap and stores it when it differs, so NodeMap always describes the
        /// last marker drawn.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            Point DropPoint = this.PointToClient(Cursor.Position);

            TreeNode NodeOver = GetNodeAt(DropPoint);
            TreeNode NodeMoving = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

            // This stays true only while every selected node is the hovered one, meaning the
            // cursor is over the sole selected node or nothing is selected. That case is let
            // through only for a last child, so it can still be dropped out to a parent level.
            bool boolNodeOverChecked = true;
            for (int i = 0; i < selectedNodes.Count; i++)
            {
                if (selectedNodes[i] != NodeOver)
                {
                    boolNodeOverChecked = false;
                }
            }
            //Check that the  nodeOver is not selected and not a child of the node moving
            if (NodeOver != null && (!boolNodeOverChecked || (NodeOver.Parent != null && NodeOver.Index == NodeOver.Parent.Nodes.Count - 1)))
            {
                //Get the part of the control ...
                int PosInNode = DropPoint.Y - NodeOver.Bounds.Top;

                //See if that node is part of the moving node (no node drop into his child
                TreeNode searchNode = NodeOver;
                // Hovering anywhere inside the dragged node's subtree blanks NodeMap. A drop there
                // then does nothing instead of moving a node into its own descendant.
                while (searchNode.Parent != null)
                {
                    if (searchNode.Parent == NodeMoving)
                    {
                        NodeMap = "";
                        return;
                    }

                    searchNode = searchNode.Parent;
                }

                //Draw the placeholders !
                bool boolHandled;
                // ImageIndex 1 marks a leaf; every other index is handled as a folder.
                if (NodeOver.ImageIndex == 1) //is it a LEAF ?
                {
                    // A leaf is split in halves. With Bounds.Height 18, PosInNode 0-8 drops before
                    // it and 9-17 drops after it.
                    boolHandled = HandleNodeOverStandard(NodeOver, (PosInNode < NodeOver.Bounds.Height / 2));
                    if (boolHandled)
                        return;
                }
                else //IS IT A FOLDER ?
                {
                    // A folder is split in thirds. With height 18, rows 0-5 drop before the
                    // folder, and the rest drop into it as its first child ("|0" appended).
                    if (PosInNode < (NodeOver.Bounds.Height) / 3) //is it in the top part
                    {
                        //If the key at this given pos isn't the same as the previous pos
                        //Or if the mouse hasn't move upper or lower (in the same node), do nothing
                        SetNewNodeMap(NodeOver, false);
                        if (SetMapsEqual()) return;

                        // Refresh erases the previous marker, which was drawn straight onto the
                        // control and is not kept by the next paint.
                        this.Refresh();
                        DrawFolderTopPlaceholders(NodeOver);
                    }//end if part of a folder
                    else // then it's the lower part
                    {
                        // The sole selected folder is never offered as a drop target into itself.
                        if (boolNodeOverChecked)
                            return;

                        SetNewNodeMap(NodeOver, false);
                        NewNodeMap.Insert(NewNodeMap.Length, "|0"); //Dropping INTO that node (folder)

                        if (SetMapsEqual()) return;

                        this.Refresh();
                        DrawAddToFolderPlaceholder(NodeOver);
                    }
                }

            }//end if MouseOver a node
            base.OnDragOver(e);
        }

        /// <summary>
        /// Returns true when the drop slot is unchanged, which tells OnDragOver to skip the base
        /// call. Returns false after a new marker was drawn.
        /// </summary>
        private bool HandleNodeOverStandard(TreeNode nodeOver, bool aboveNode)
        {
            Point DropPoint = this.PointToClient(Cursor.Position);

            if (aboveNode)
            {
                //If the key at this given pos isn't the same as the previous pos
                //Or if the mouse hasn't move upper or lower (in the same node), do nothing
                SetNewNodeMap(nodeOver, false);
                if (SetMapsEqual()) return true;

                this.Refresh();
                DrawLeafTopPlaceholders(nodeOver);
            }
            else
            {
                //Event is raised after a leaf
                //Here is something really important :
                //I want this event being raised after a LEAF, how to know if it's a leaf ?

                //I SAID after and not below, because the place after a leaf represent
                //the last allowed position for a node.

                //So what we have to see here is whether or not it's the last leaf :
                //If it's the last leaf, maybe the user want to go back to the upper parent ?

                //When you think about it, it's important to note that no exception are thrown
                //If we want to drag a folder below his last child or under his parent...

                TreeNode parentDragDrop = null;
                // A drop can move out a level only below the last child of a parent. Moving the
                // cursor left of the node's left edge targets the slot after its parent. Moving
                // further left than the parent's left edge minus its image width targets the slot
                // after the grandparent. For example, with parent Left 60 and a 16-pixel image, X
                // under 44 goes two levels up.
                if (nodeOver.Parent != null && nodeOver.Index == nodeOver.Parent.Nodes.Count - 1)
                {
                    if (DropPoint.X < nodeOver.Bounds.Left)
                    {
                        parentDragDrop = nodeOver.Parent;

                        // decrease level if we are more than one level below
                        if (DropPoint.X < parentDragDrop.Bounds.Left - this.ImageList.Images[parentDragDrop.ImageIndex].Size.Width)
                        {
                            if (parentDragDrop.Parent != null)
                                parentDragDrop = parentDragDrop.Parent;
                        }
                    }
                }

                //Give the info to call DROP event, telling were to drop
                SetNewNodeMap(parentDragDrop != null ? parentDragDrop : nodeOver, true);
                if (SetMapsEqual()) return true;

                this.Refresh();
                DrawLeafBottomPlaceholders(nodeOver, parentDragDrop);
            }
            return false;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // A drag starts with no slot, so a drop before OnDragOver sets one moves nothing.
            NodeMap = "";
            //Set drop effect to move node
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Path segments are node keys, not indices. Every segment must name an existing child at
        /// its level. A missing nodeKey at the end returns null.
        /// </summary>
        public TreeNode GetNodeFromGroupPath(string path, String nodeKey)
        {
            String[] strPathNodes = path.Split(new Char[] { '|' });

            TreeNodeCollection MovingNodeCollection = Nodes;
            //walk down the group path
            for (int i = 0; i < strPathNodes.Length; i++)
            {
                MovingNodeCollection = MovingNodeCollection[strPathNodes[i]].Nodes;
            }

            return MovingNodeCollection[nodeKey];
        }

        /// <summary>
        /// Ctrl or Shift must be the only modifier held; any other combination gives a single
        /// selection. Both need an anchor in selectedNode; without one, or if the anchor has
        /// children, the click gives a single selection. If the anchor is childless, a node with a
        /// different parent or ImageIndex leaves the selection as it is.
        /// </summary>
        private void SelectNode(TreeNode node)
        {
            // Suspend drawing updates
            try
            {
                BeginUpdate();

                // Clear selected nodes?
                if (Control.ModifierKeys == Keys.Control && selectedNode != null && selectedNode.Nodes.Count == 0)
                {
                    if (selectedNode.Parent == node.Parent && selectedNode.ImageIndex == node.ImageIndex)
                    {
                        bool isNodeSelected = selectedNodes.Contains(node);
                        ToggleNode(node, !isNodeSelected);
                    }
                }
                else if (Control.ModifierKeys == Keys.Shift && selectedNode != null && selectedNode.Nodes.Count == 0)
                {
                    // Select the range of nodes
                    TreeNode start = selectedNode;
                    TreeNode end = node;
                    
                    // ensure range is selected
                    if (start.Parent == end.Parent && selectedNode.ImageIndex == node.ImageIndex)
                    {
                        // The walk follows visible order, so children of an expanded sibling
                        // between the two ends are selected too. Each toggle moves the anchor, so
                        // it ends on the clicked node.
                        if (start.Index < end.Index)
                        {
                            while (start != end)
                            {
                                start = start.NextVisibleNode;
                                if (start == null) break;
                                ToggleNode(start, true);
                            }
                        }
                        else if (start.Index == end.Index)
                        {
                        }
                        else
                        {
                            while (start != end)
                            {
                                start = start.PrevVisibleNode;
                                if (start == null) break;
                                ToggleNode(start, true);
                            }
                        }
                    }
                }
                else
                {
                    SelectSingleNode(node);
                }

                // AfterSelect is raised by hand because OnBeforeSelect always cancels native
                // selection.
                OnAfterSelect(new TreeViewEventArgs(selectedNode));
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Selected nodes get the control's colours back. The list and anchor are reset even if
        /// restoring the colours throws.
        /// </summary>
        public void ClearSelectedNodes()
        {
            try
            {
                // Reset colors
                foreach (TreeNode n in selectedNodes)
                {
                    n.BackColor = this.BackColor;
                    n.ForeColor = this.ForeColor;
                }
            }
            finally
            {
                this.selectedNodes.Clear();
                this.selectedNode = null;
                base.SelectedNode = null;
            }
        }

        /// <summary>
        /// Null is ignored. EnsureVisible expands the node's ancestors and scrolls it into view.
        /// </summary>
        private void SelectSingleNode(TreeNode node)
        {
            if (node == null)
                return;

            ClearSelectedNodes();
            ToggleNode(node, true);

            node.EnsureVisible();
        }

        /// <summary>
        /// Turning a node on makes it the anchor and adds it to the list only once. Turning it off
        /// leaves the anchor where it is.
        /// </summary>
        public void ToggleNode(TreeNode node, Boolean selectNode)
        {
            // Update UI
            if (selectNode)
            {
                selectedNode = node;
                if (!selectedNodes.Contains(node))
                {
                    selectedNodes.Add(node);
                }

                node.BackColor = SystemColors.Highlight;
                node.ForeColor = SystemColors.HighlightText;
            }
            else
            {
                selectedNodes.Remove(node);

                node.BackColor = this.BackColor;
                node.ForeColor = this.ForeColor;
            }
        }

        // Handle the errors and exceptions here
        private void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message);
        }

        /// <summary>
        /// Markers are drawn on a Graphics from CreateGraphics, so they last only until the next
        /// repaint. The line starts at the node's left edge minus (image width + 8), e.g. 16 for
        /// Left 40 with a 16-pixel image. It ends 4 pixels short of the control's right edge, with
        /// a pointer at each end.
        /// </summary>
        private void DrawLeafTopPlaceholders(TreeNode NodeOver)
        {
            Graphics g = this.CreateGraphics();

            int wdth = this.ImageList.Images[NodeOver.ImageIndex].Size.Width + 8;
            //Left shift
            int LeftPos = NodeOver.Bounds.Left - wdth;
            //can appear on the right part of the form
            int Rightpos = this.Width - 4;
            Point[] LeftTriangle = new Point[5] { new Point(LeftPos, NodeOver.Bounds.Top - 4), new Point(LeftPos, NodeOver.Bounds.Top + 4), new Point(LeftPos + 4, NodeOver.Bounds.Y), new Point(LeftPos + 4, NodeOver.Bounds.Top - 1), new Point(LeftPos, NodeOver.Bounds.Top - 5) };
            Point[] RightTriangle = new Point[5] { new Point(Rightpos, NodeOver.Bounds.Top - 4), new Point(Rightpos, NodeOver.Bounds.Top + 4), new Point(Rightpos - 4, NodeOver.Bounds.Y), new Point(Rightpos - 4, NodeOver.Bounds.Top - 1), new Point(Rightpos, NodeOver.Bounds.Top - 5) };

            g.FillPolygon(Brushes.Black, LeftTriangle);
            g.FillPolygon(Brushes.Black, RightTriangle);
            using (Pen pen = new Pen(Color.Black, 2))
                g.DrawLine(pen, new Point(LeftPos, NodeOver.Bounds.Top), new Point(Rightpos, NodeOver.Bounds.Top));
            g.Dispose();
        }

        private void DrawLeafBottomPlaceholders(TreeNode NodeOver, TreeNode ParentDragDrop)
        {
            Graphics g = this.CreateGraphics();

            int wdth = this.ImageList.Images[NodeOver.ImageIndex].Size.Width + 8;
            //Left shift
            int LeftPos;
            // When the drop moves out a level, the marker starts at the parent's indentation,
            // showing the level the drop lands on.
            if (ParentDragDrop != null)
                LeftPos = ParentDragDrop.Bounds.Left - (this.ImageList.Images[ParentDragDrop.ImageIndex].Size.Width + 8);
            else
                LeftPos = NodeOver.Bounds.Left - wdth;
            //can appear on the right part of the form
            int Rightpos = this.Width - 4;
            Point[] LeftTriangle = new Point[5] { new Point(LeftPos, NodeOver.Bounds.Bottom - 4), new Point(LeftPos, NodeOver.Bounds.Bottom + 4), new Point(LeftPos + 4, NodeOver.Bounds.Bottom), new Point(LeftPos + 4, NodeOver.Bounds.Bottom - 1), new Point(LeftPos, NodeOver.Bounds.Bottom - 5) };
            Point[] RightTriangle = new Point[5] { new Point(Rightpos, NodeOver.Bounds.Bottom - 4), new Point(Rightpos, NodeOver.Bounds.Bottom + 4), new Point(Rightpos - 4, NodeOver.Bounds.Bottom), new Point(Rightpos - 4, NodeOver.Bounds.Bottom - 1), new Point(Rightpos, NodeOver.Bounds.Bottom - 5) };
            g.FillPolygon(Brushes.Black, LeftTriangle);
            g.FillPolygon(Brushes.Black, RightTriangle);
            using (Pen pen = new Pen(Color.Black, 2))
                g.DrawLine(pen, new Point(LeftPos, NodeOver.Bounds.Bottom), new Point(Rightpos, NodeOver.Bounds.Bottom));
            g.Dispose();
        }

        private void DrawFolderTopPlaceholders(TreeNode NodeOver)
        {
            Graphics g = this.CreateGraphics();

            int wdth = this.ImageList.Images[NodeOver.ImageIndex].Size.Width + 8;
            //Left shift
            int LeftPos = NodeOver.Bounds.Left - wdth;
            //can appear on the right part of the form
            int Rightpos = this.Width - 4;
            Point[] LeftTriangle = new Point[5] { new Point(LeftPos, NodeOver.Bounds.Top - 4), new Point(LeftPos, NodeOver.Bounds.Top + 4), new Point(LeftPos + 4, NodeOver.Bounds.Y), new Point(LeftPos + 4, NodeOver.Bounds.Top - 1), new Point(LeftPos, NodeOver.Bounds.Top - 5) };
            Point[] RightTriangle = new Point[5] { new Point(Rightpos, NodeOver.Bounds.Top - 4), new Point(Rightpos, NodeOver.Bounds.Top + 4), new Point(Rightpos - 4, NodeOver.Bounds.Y), new Point(Rightpos - 4, NodeOver.Bounds.Top - 1), new Point(Rightpos, NodeOver.Bounds.Top - 5) };

            g.FillPolygon(Brushes.Black, LeftTriangle);
            g.FillPolygon(Brushes.Black, RightTriangle);
            using (Pen pen = new Pen(Color.Black, 2))
                g.DrawLine(pen, new Point(LeftPos, NodeOver.Bounds.Top), new Point(Rightpos, NodeOver.Bounds.Top));
            g.Dispose();
        }

        private void DrawAddToFolderPlaceholder(TreeNode NodeOver)
        {
            Graphics g = this.CreateGraphics();

            // The pointer sits 6 pixels right of the folder's text at mid height, marking a drop
            // into the folder.
            int Rightpos = NodeOver.Bounds.Right + 6;

            Point[] RightTriangle = new Point[5] {  new Point(Rightpos, NodeOver.Bounds.Y + NodeOver.Bounds.Height/2 + 4),
                                                    new Point(Rightpos, NodeOver.Bounds.Y + NodeOver.Bounds.Height/2 + 4),
                                                    new Point(Rightpos - 4, NodeOver.Bounds.Y + NodeOver.Bounds.Height/2),
                                                    new Point(Rightpos - 4, NodeOver.Bounds.Y+  NodeOver.Bounds.Height/2 - 1),
                                                    new Point(Rightpos, NodeOver.Bounds.Y + NodeOver.Bounds.Height/2 - 5) };
            this.Refresh();
            g.FillPolygon(Brushes.Black, RightTriangle);
            g.Dispose();
        }

        /// <summary>
        /// Builds "|"-separated indices from the root down to tnNode. tnNode's own index comes
        /// last, plus one when dropping below it. For a node at index 2 under root 1 this gives
        /// "1|2" above and "1|3" below.
        /// </summary>
        private void SetNewNodeMap(TreeNode tnNode, bool boolBelowNode)
        {
            NewNodeMap.Length = 0;

            if (boolBelowNode)
                NewNodeMap.Insert(0, tnNode.Index + 1);
            else
                NewNodeMap.Insert(0, tnNode.Index);

            TreeNode nCurNode = tnNode;
            while (nCurNode.Parent != null)
            {
                nCurNode = nCurNode.Parent;
                if ((NewNodeMap.Length == 0 && boolBelowNode))
                {
                    NewNodeMap.Insert(0, (nCurNode.Index + 1) + "|");
                }
                else
                {
                    NewNodeMap.Insert(0, nCurNode.Index + "|");
                }
            }
        }

        //Returns true if the new tree map is the same as the previous one,
        //otherwise stores the new map and returns false
        private bool SetMapsEqual()
        {
            if (NewNodeMap.ToString() == NodeMap)
                return true;

            NodeMap = NewNodeMap.ToString();
            return false;
        }


        #region Node Sorter

        /// <summary>
        /// The comparer for our nodes
        /// </summary>
        public class NodeSorter : System.Collections.IComparer
        {

            /// <summary>
            /// here we define how we sort
            /// </summary>
            public int Compare(object thisObj, object otherObj)
            {
                TreeNode node1 = thisObj as TreeNode;
                TreeNode node2 = otherObj as TreeNode;

                // A lower ImageIndex sorts first. Equal indices fall back to String.CompareTo,
                // which is culture-sensitive.
                if (node1.ImageIndex != node2.ImageIndex)
                {
                    return node1.ImageIndex.CompareTo(node2.ImageIndex);
                }
                else
                {
                    return node1.Text.CompareTo(node2.Text);
                }
            }
        }
        #endregion
    }
}
