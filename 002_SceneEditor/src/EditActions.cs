/*
 * Undoable edits that remove scene objects or move them between groups. Each action stores enough
 * to apply its change either way. Undo and Redo act on the global scene. The group move also
 * rewrites each object's GroupPath and moves its node in the object tree.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SceneEngine;
using System.Windows.Forms;
using SceneEditor.UI;

namespace SceneEditor
{
    public class RemoveObjectAction : EditAction
    {
        /// <summary>
        /// The instances themselves are kept, so Undo re-adds the same objects under their own
        /// names.
        /// </summary>
        private BaseObject[] targets;
        public BaseObject[] Targets { get { return targets; } }

        public RemoveObjectAction(BaseObject[] targets)
        {
            this.targets = targets;
        }

        public override void Undo()
        {
            for (int i = 0; i < targets.Length; i++)
            {
                EngineGlobals.Scene.Add(targets[i].Name, targets[i]);
            }
        }

        public override void Redo()
        {
            for (int i = 0; i < targets.Length; i++)
            {
                // Removal goes by name, so it relies on each name still mapping to the same
                // object.
                EngineGlobals.Scene.Remove(targets[i].Name);
            }
        }
    }

    public class MoveObjectGroupsAction : EditAction
    {
        /// <summary>
        /// Entry i here and in both path lists describes one object, so all three lengths must
        /// match.
        /// </summary>
        private List<string> objectNames;
        private List<string> oldGroupPaths;
        private List<string> newGroupPaths;
        private MultiSelectTreeview objectTree;

        public MoveObjectGroupsAction(List<string> objectNames, List<string> oldGroupPaths, List<string> newGroupPaths, MultiSelectTreeview objectTree)
        {
            this.objectNames = objectNames;
            this.oldGroupPaths = oldGroupPaths;
            this.newGroupPaths = newGroupPaths;
            this.objectTree = objectTree;
        }

        /// <summary>
        /// Walks down to the group named by oldPath, adding any missing group nodes with image 0.
        /// It then takes the object's node from newPath, inserts a clone first in the destination
        /// and removes the original. Redo passes the paths swapped, so the first path is always the
        /// destination.
        /// </summary>
        private void MoveTreeNodes(string oldPath, string newPath, BaseObject baseObject)
        {
            string[] paths = oldPath.Split('|');
            TreeNodeCollection nodes = objectTree.Nodes;
            TreeNode groupNode = nodes[0];
            for (int i = 0; i < paths.Length; i++)
            {
                if (!nodes.ContainsKey(paths[i]))
                {
                    nodes.Add(paths[i], paths[i], 0);
                }
                groupNode = nodes[paths[i]];
                nodes = nodes[paths[i]].Nodes;
            }

            if (nodes != null)
            {
                TreeNode node = objectTree.GetNodeFromGroupPath(newPath, baseObject.Name);
                TreeNode clone = (TreeNode)node.Clone();
                nodes.Insert(0, clone);
                node.Remove();
            }
        }

        public override void Undo()
        {
            objectTree.BeginUpdate();
            for (int i = 0; i < objectNames.Count; i++)
            {
                BaseObject baseObject = EngineGlobals.Scene.GetBaseObject(objectNames[i]);
                baseObject.GroupPath = oldGroupPaths[i];
                MoveTreeNodes(oldGroupPaths[i], newGroupPaths[i], baseObject);
            }
            // Inserting at index 0 breaks the ordering, so the tree is re-sorted once here;
            // BeginUpdate/EndUpdate stop redraws in the meantime.
            objectTree.Sort();
            objectTree.EndUpdate();
        }

        public override void Redo()
        {
            objectTree.BeginUpdate();
            for (int i = 0; i < objectNames.Count; i++)
            {
                BaseObject baseObject = EngineGlobals.Scene.GetBaseObject(objectNames[i]);
                baseObject.GroupPath = newGroupPaths[i];
                MoveTreeNodes(newGroupPaths[i], oldGroupPaths[i], baseObject);
            }
            objectTree.Sort();
            objectTree.EndUpdate();
        }
    }
}
