using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using SceneEngine;
using SceneEditor.UI;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>Undo and redo of the editor's edits, the gizmo's selection group and box select's triangle test.</summary>
    [Collection("EngineGlobals")]
    public class EditorTests
    {
        private readonly BaseObject a = new BaseObject("a", null) { Position = new Vector3(1, 2, 3), GroupPath = "Objects" };
        private readonly BaseObject b = new BaseObject("b", null)
        {
            Position = new Vector3(-4, 0, 2), Rotation = Quaternion.CreateFromAxisAngle(Vector3.Normalize(new Vector3(1, 2, 3)), 0.4f),
            Scale = new Vector3(2, 1, 1), GroupPath = "Objects|Trees"
        };
        private readonly GroupObject group = new GroupObject();

        public EditorTests()
        {
            Scene scene = new Scene();
            scene.Add("a", a);
            scene.Add("b", b);
            group.AddRange(scene.ObjectNames);
        }

        private float[] State()
        {
            return new[] { a, b }.SelectMany(o => new[] { o.Position.X, o.Position.Y, o.Position.Z, o.Rotation.X, o.Rotation.Y, o.Rotation.Z, o.Rotation.W, o.Scale.X, o.Scale.Y, o.Scale.Z }).ToArray();
        }

        private static void AssertNear(float[] expected, float[] actual)
        {
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], actual[i], 4);
        }

        /// <summary>The edit changed the objects; Undo gives back the state before it and Redo the state after it.</summary>
        private void AssertUndoRedo(float[] before, EditAction action)
        {
            float[] after = State();
            Assert.NotEqual(before, after);
            action.Undo();
            AssertNear(before, State());
            action.Redo();
            AssertNear(after, State());
        }

        [Fact]
        public void MoveUndoRedo()
        {
            float[] before = State();
            Vector3 start = group.Position;
            group.Position += new Vector3(0.5f, 0, 0);
            group.Position += new Vector3(0, 0, -2.25f);
            AssertUndoRedo(before, new MoveAction(group.Objects.ToArray(), group.Position - start));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RotateAsGroupUndoRedo(bool local)
        {
            float[] before = State();
            group.RotatePerObject = false;
            group.WorldOrigin = false;
            group.UpdateRotations(Quaternion.CreateFromAxisAngle(Vector3.UnitX, 0.3f), local);
            group.UpdateRotations(Quaternion.CreateFromAxisAngle(Vector3.UnitY, -0.8f), local);
            AssertUndoRedo(before, new RotateAction(group.Objects.ToArray(), local, group.Rotation, (Vector3[])group.DeltaPosition.Clone()));
        }

        [Fact]
        public void ScaleUndoRedo()
        {
            float[] before = State();
            group.UpdateScale(0.1f);
            group.UpdateScale(0.35f);
            AssertUndoRedo(before, new ScaleAction(group.Objects.ToArray(), group.Scale));
        }

        [Fact]
        public void PropertyEditUndoRedo()
        {
            float[] before = State();
            object[] oldValues = { b.Position };
            b.Position = new Vector3(7, 8, 9);
            AssertUndoRedo(before, new EditPropertyAction(new[] { "b" }, oldValues, "Position"));

            // A rename re-keys the object, so the action keeps the object rather than its name.
            b.Name = "c";
            EditAction rename = new EditPropertyAction(new[] { "c" }, new object[] { "b" }, "Name");
            rename.Undo();
            Assert.Same(b, EngineGlobals.Scene.GetBaseObject("b"));
            rename.Redo();
            Assert.Same(b, EngineGlobals.Scene.GetBaseObject("c"));
        }

        [Fact]
        public void GroupMoveUndoRedo()
        {
            // Objects: a, Trees (b), Rocks. Drag a and the group Trees into Rocks as the tree's drop does:
            // a clone goes in at the target and the original is removed.
            MultiSelectTreeview tree = new MultiSelectTreeview();
            TreeNode root = tree.Nodes.Add("Objects", "Objects", 0);
            root.Nodes.Add("a", "a", 1);
            root.Nodes.Add("Trees", "Trees", 0).Nodes.Add("b", "b", 1);
            root.Nodes.Add("Rocks", "Rocks", 0);
            List<TreeNode> moved = new List<TreeNode>();
            foreach (string key in new[] { "a", "Trees" })
            {
                moved.Add((TreeNode)root.Nodes[key].Clone());
                root.Nodes["Rocks"].Nodes.Insert(0, moved.Last());
                root.Nodes[key].Remove();
            }

            EditAction action = NodesMoved(tree, new TreeNodeMovedEventArgs(moved)).Pop();
            string[] after = { "Objects|Rocks", "Objects|Rocks|Trees" };
            Assert.Equal(after, new[] { a.GroupPath, b.GroupPath });

            action.Undo();
            Assert.Equal(new[] { "Objects", "Objects|Trees" }, new[] { a.GroupPath, b.GroupPath });
            Assert.NotNull(tree.GetNodeFromGroupPath("Objects", "a"));
            Assert.NotNull(tree.GetNodeFromGroupPath("Objects|Trees", "b"));

            action.Redo();
            Assert.Equal(after, new[] { a.GroupPath, b.GroupPath });
            Assert.NotNull(tree.GetNodeFromGroupPath(after[1], "b"));
        }

        /// <summary>Runs the editor's own tvObjects_NodesMoved on a bare editor holding the scene and the tree; returns its undo stack.</summary>
        private static StackList NodesMoved(MultiSelectTreeview tree, TreeNodeMovedEventArgs e)
        {
            UI.Editor form = TestSupport.Bare<UI.Editor>();
            form.tvObjects = tree;
            StackList undo = new StackList(50);
            TestSupport.BareEditor("editor", form, "scene", EngineGlobals.Scene, "undoActions", undo).Call("tvObjects_NodesMoved", tree, e);
            return undo;
        }

        [Fact]
        public void PushEmptiesRedoAndFullStackDropsOldest()
        {
            StackList undo = new StackList(2);
            StackList redo = new StackList(2);
            // As the editor's undoActions_Changed does.
            undo.Changed += (s, e) => { if (e.ClearList) redo.Clear(); };
            EditAction[] actions = Enumerable.Range(0, 4).Select(i => (EditAction)new MoveAction(new string[0], Vector3.One)).ToArray();

            undo.Push(actions[0]);
            undo.Push(actions[1]);
            redo.Push(undo.Pop(), false);
            redo.Push(undo.Pop(), false);
            undo.Push(redo.Pop(), false);
            Assert.Single(redo);

            undo.Push(actions[2]);
            Assert.Empty(redo);
            undo.Push(actions[3]);
            Assert.Equal(new[] { actions[3], actions[2] }, undo.Cast<EditAction>());
        }

        [Fact]
        public void GroupRotationTurnsMembersAboutTheOrigin()
        {
            Quaternion halfTurn = Quaternion.CreateFromAxisAngle(Vector3.UnitY, MathHelper.Pi);
            group.RotatePerObject = false;

            // About the group centre (-1.5, 1, 2.5), the centre of the bounds, the two swap X and Z.
            group.WorldOrigin = false;
            group.UpdateRotations(halfTurn, false);
            AssertNear(new float[] { -4, 2, 2, 1, 0, 3, -5, 0, -1 }, new[] { a.Position, b.Position, group.DeltaPosition[0] }.SelectMany(v => new[] { v.X, v.Y, v.Z }).ToArray());

            // About the world origin, X and Z change sign.
            group.ResetRotation();
            group.WorldOrigin = true;
            group.UpdateRotations(halfTurn, false);
            AssertNear(new float[] { 4, 2, -2, 8, 0, -4 }, new[] { a.Position, group.DeltaPosition[0] }.SelectMany(v => new[] { v.X, v.Y, v.Z }).ToArray());
        }

        [Fact]
        public void GizmoWithoutAGroupDrawsNothing()
        {
            Gizmo bare = TestSupport.Bare<Gizmo>();
            bare.Transforms = null;
            bare.Draw();
        }

        [Fact]
        public void SelectionOutlivesItsObjects()
        {
            // Undoing an add takes the objects out of the scene, then the editor drops them from the selection one by one.
            new AddObjectAction(new[] { a, b }).Undo();
            group.Remove("a");
            Assert.Equal(Vector3.Zero, group.Position);
        }

        [Fact]
        public void BoxSelectTriangleTest()
        {
            // Looking down -Z with a 90 degree field of view: at z = -10 the frustum spans -10..10 in X and Y.
            BoundingFrustum frustum = new BoundingFrustum(Matrix.CreateLookAt(Vector3.Zero, Vector3.Forward, Vector3.Up)
                * Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver2, 1, 1, 100));
            Func<float, float, float, float, float, float, bool> hits = (x1, y1, x2, y2, x3, y3) =>
            {
                Vector3 v1 = new Vector3(x1, y1, -10), v2 = new Vector3(x2, y2, -10), v3 = new Vector3(x3, y3, -10);
                return CollisionHelper.Intersects(frustum, ref v1, ref v2, ref v3);
            };

            Assert.True(hits(-100, -100, 100, -100, 0, 100));   // covers the view, every vertex outside
            Assert.False(hits(12, 9, 9, 12, 20, 20));           // past the corner, no vertex outside all on one side
            Assert.False(hits(30, 0, 40, 0, 30, 10));            // wholly right of the view
        }
    }

    /// <summary>The object tree's keys, clicks and drops. Alone: it holds Control down for the whole program.</summary>
    [Collection("Alone")]
    public class ObjectTreeTests
    {
        /// <summary>Mono under X11 reads Control.ModifierKeys from its keyboard's key state table.</summary>
        private static void HoldControl(bool held)
        {
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object keyboard = x11.GetField("Keyboard", TestSupport.Private).GetValue(null);
            keyboard.Get<byte[]>("key_state_table")[(int)Keys.ControlKey] = (byte)(held ? 0x80 : 0);
        }

        [Fact]
        public void EndCtrlClickAndDropFollowTheTree()
        {
            MultiSelectTreeview tree = new MultiSelectTreeview();
            TreeNode objects = tree.Nodes.Add("Objects", "Objects", 0);
            TreeNode a = objects.Nodes.Add("a", "a", 1);
            TreeNode rocks = tree.Nodes.Add("Rocks", "Rocks", 0);
            tree.Sort();

            // End goes to the last node of the tree.
            tree.Call("OnKeyDown", new KeyEventArgs(Keys.End));
            Assert.Same(rocks, tree.SelectedNode);

            // Ctrl-click with nothing selected selects the node.
            tree.ClearSelectedNodes();
            HoldControl(true);
            try
            {
                tree.Call("SelectNode", a);
            }
            finally
            {
                HoldControl(false);
            }
            Assert.Equal(new[] { a }, tree.SelectedNodes);

            // A drag dropped before it is over a slot moves nothing, whatever slot an earlier drag left.
            tree.Set("NodeMap", "1|0");
            DragEventArgs drag = new DragEventArgs(new DataObject(a), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            tree.Call("OnDragEnter", drag);
            tree.Call("OnDragDrop", drag);
            Assert.Same(objects, a.Parent);
        }
    }
}
