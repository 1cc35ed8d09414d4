/*
 * Drives the editor's undo and redo buttons after grid edits and after a removal, and checks that
 * property values, the scene and the object tree go back and then forward again. The constructor
 * puts one object, box, into the inherited scene, into the gizmo's transform list and into the
 * tree under an Objects group node, so every test starts with box present in all three places.
 * Each grid edit is simulated by setting a property through its descriptor and then calling the
 * grid's OnPropertyValueChanged, which raises the grid's PropertyValueChanged event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using SceneEngine;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>Issue 9, job 6: undo and redo of edits as the editor's own handlers, wired by SetUpEventHandlers, run them.</summary>
    [Collection("EngineGlobals")]
    public class GizmoJobTests : WiredEditor
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with box at (1, 2, 3),
        /// the position the undo assertions compare against.
        /// </summary>
        private readonly BaseObject box = new BaseObject("box", null) { Position = new Vector3(1, 2, 3), GroupPath = "Objects" };

        public GizmoJobTests()
        {
            scene.Add("box", box);
            gizmo.Transforms.Add("box");
            // The node keys "Objects" and "box" are the keys that GetNodeFromGroupPath looks up in
            // the removal test.
            form.tvObjects.Nodes.Add("Objects", "Objects", 0).Nodes.Add("box", "box", 1);
        }

        [Fact]
        public void GridEditAfterRefreshUndoesAndRedoes()
        {
            // The user picks Position; an undo or a gizmo drag refreshes the grid (Mono selects its first row
            // again); the user then edits the row the grid has selected.
            PropertyGrid grid = form.propertyGrid;
            grid.SelectedObject = box;
            // Position is selected before the refresh, so the row that gets edited is whatever the
            // grid has selected after refreshing, and that row may not be Position.
            SelectPosition();
            grid.Refresh();

            GridItem row = grid.SelectedGridItem;
            object old = row.Value;
            // After the refresh the row may be a string property, so a string row gets a group
            // path with the '|' separator and any other row gets new Vector3(9).
            object value = row.PropertyDescriptor.PropertyType == typeof(string) ? (object)"Objects|Rocks" : new Vector3(9);
            row.PropertyDescriptor.SetValue(box, value);
            // The value is set directly first, and the event then carries the old value, so undo
            // has the earlier value to restore and redo has the new one.
            grid.Call("OnPropertyValueChanged", new PropertyValueChangedEventArgs(row, old));

            form.btnUndo.PerformClick();
            Assert.Equal(old, row.PropertyDescriptor.GetValue(box));
            form.btnRedo.PerformClick();
            Assert.Equal(value, row.PropertyDescriptor.GetValue(box));
        }

        /// <summary>The user picks the Position row of the grid.</summary>
        private GridItem SelectPosition()
        {
            GridItem root = form.propertyGrid.SelectedGridItem;
            // Walks up from the selected row to the root, so the search below covers every
            // category; this needs some row to be selected already.
            while (root.Parent != null)
                root = root.Parent;
            // Only rows one level under each category are searched, so Position must be a direct
            // child of a category, and First throws if it is not. The assignment expression
            // returns the row that is now selected.
            return form.propertyGrid.SelectedGridItem = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == "Position");
        }

        [Fact]
        public void GridEditOfSeveralObjectsUndoesEachOwnValue()
        {
            BaseObject rock = new BaseObject("rock", null) { Position = new Vector3(4, 5, 6), GroupPath = "Objects" };
            scene.Add("rock", rock);
            gizmo.Transforms.Add("rock");
            // With two objects selected, one grid row stands for both, so undo must give each
            // object back its own earlier position rather than one shared value.
            form.propertyGrid.SelectedObjects = new object[] { box, rock };
            GridItem row = SelectPosition();

            box.Position = rock.Position = new Vector3(9);
            // Both positions are changed before the event and its old value is null, so the test
            // passes only if (1, 2, 3) and (4, 5, 6) are kept somewhere other than the event args.
            form.propertyGrid.Call("OnPropertyValueChanged", new PropertyValueChangedEventArgs(row, null));
            form.btnUndo.PerformClick();
            Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) }, new[] { box.Position, rock.Position });
        }

        [Fact]
        public void RemovalUndoesAndRedoesInSceneAndTree()
        {
            // Selects box's node, the first child of the Objects node, so the Remove button has a
            // target.
            form.tvObjects.ToggleNode(form.tvObjects.Nodes[0].Nodes[0], true);
            form.btnRemove.PerformClick();
            Assert.Null(scene.GetBaseObject("box"));

            form.btnUndo.PerformClick();
            // Undo must put back the very same instance rather than a copy, and must restore its
            // tree node under Objects.
            Assert.Same(box, scene.GetBaseObject("box"));
            Assert.NotNull(form.tvObjects.GetNodeFromGroupPath("Objects", "box"));

            // Redo removes box again from both the scene and the tree.
            form.btnRedo.PerformClick();
            Assert.Null(scene.GetBaseObject("box"));
            Assert.Null(form.tvObjects.GetNodeFromGroupPath("Objects", "box"));
        }
    }
}
