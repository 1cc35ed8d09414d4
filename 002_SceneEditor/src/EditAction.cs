using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using SceneEngine;
using SceneEditor.UI;

namespace SceneEditor
{
    /// <summary>
    /// One undoable edit. The editor keeps them in its undo and redo StackLists; Undo and Redo
    /// are called alternately, starting with Undo.
    /// </summary>
    public abstract class EditAction
    {
        public abstract void Undo();

        public abstract void Redo();
    }

    /// <summary>
    /// Moves the named objects by one delta, as a gizmo drag did.
    /// </summary>
    public class MoveAction : EditAction
    {
        private string[] targets;
        private Vector3 delta;

        public MoveAction(string[] targets, Vector3 delta)
        {
            this.targets = targets;
            this.delta = delta;
        }

        public override void Undo()
        {
            foreach (string target in targets)
                EngineGlobals.Scene.GetBaseObject(target).Position -= delta;
        }

        public override void Redo()
        {
            foreach (string target in targets)
                EngineGlobals.Scene.GetBaseObject(target).Position += delta;
        }
    }

    /// <summary>
    /// A property grid edit. The edited values are read back when the action is made, after the
    /// grid has set them; the objects are kept, so an edit of Name can be undone as well.
    /// </summary>
    public class EditPropertyAction : EditAction
    {
        private BaseObject[] targets;
        private object[] oldValues;
        private object[] newValues;
        private string propertyName;

        /// <param name="oldValues">The values before the edit, index-matched to targets, or null
        /// when the grid had no property selected before the edit; a null entry (a value the
        /// selected objects did not share) is not restored.</param>
        public EditPropertyAction(string[] targets, object[] oldValues, string propertyName)
        {
            this.targets = new BaseObject[targets.Length];
            this.oldValues = oldValues;
            this.propertyName = propertyName;
            newValues = new object[targets.Length];

            for (int i = 0; i < targets.Length; i++)
            {
                this.targets[i] = EngineGlobals.Scene.GetBaseObject(targets[i]);
                newValues[i] = Property(i).GetValue(this.targets[i], null);
            }
        }

        private PropertyInfo Property(int i)
        {
            return targets[i].GetType().GetProperty(propertyName);
        }

        public override void Undo()
        {
            for (int i = 0; oldValues != null && i < targets.Length && i < oldValues.Length; i++)
            {
                if (oldValues[i] != null)
                    Property(i).SetValue(targets[i], oldValues[i], null);
            }
        }

        public override void Redo()
        {
            for (int i = 0; i < targets.Length; i++)
                Property(i).SetValue(targets[i], newValues[i], null);
        }
    }

    /// <summary>
    /// A group node added to the object tree. The path holds the new group last, e.g.
    /// "Objects|Trees"; Undo removes that node and Redo adds it again.
    /// </summary>
    public class AddObjectGroupAction : EditAction
    {
        private string[] keys;
        private MultiSelectTreeview tree;

        public AddObjectGroupAction(string groupPath, MultiSelectTreeview tree)
        {
            keys = groupPath.Split('|');
            this.tree = tree;
        }

        /// <summary>
        /// The collection holding the group, found by key along the path.
        /// </summary>
        private TreeNodeCollection ParentNodes
        {
            get
            {
                TreeNodeCollection nodes = tree.Nodes;
                for (int i = 0; i < keys.Length - 1; i++)
                    nodes = nodes[keys[i]].Nodes;
                return nodes;
            }
        }

        public override void Undo()
        {
            ParentNodes.RemoveByKey(keys[keys.Length - 1]);
        }

        public override void Redo()
        {
            string name = keys[keys.Length - 1];
            ParentNodes.Insert(0, name, name, 0);
        }
    }
}
