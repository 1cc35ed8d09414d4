/*
 * Runs the editor's duplicate-objects handler and its asset-tree builder through reflection, on a
 * form, gizmo, model manager and undo stack built by TestSupport helpers, then checks the scene,
 * selection, object tree and undo stack they leave behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SceneEngine;
using SceneEditor.UI;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>Objects (issue 9, job 5) through the editor's own handlers. Importing assets (job 4) is tested in PipelineTests.</summary>
    [Collection("EngineGlobals")]
    public class AssetObjectJobTests
    {
        [Fact]
        public void DuplicateAddsCopiesUnderFreeNamesSelectsThemAndUndoes()
        {
            Scene scene = new Scene();
            BaseObject tree = new BaseObject("tree", null) { ModelPath = "Models/tree", Position = new Vector3(1, 2, 3), Scale = new Vector3(2), GroupPath = "Objects" };
            scene.Add("tree", tree);
            // "tree_1" is already taken, so the next free name for the copy has to skip it.
            scene.Add("tree_1", new BaseObject("tree_1", null) { GroupPath = "Objects" });

            MultiSelectTreeview objectTree = new MultiSelectTreeview();
            objectTree.Nodes.Add("Objects", "Objects", 0).Nodes.Add("tree", "tree", 1);
            UI.Editor form = TestSupport.Bare<UI.Editor>();
            form.tvObjects = objectTree;
            form.propertyGrid = new PropertyGrid();
            Gizmo gizmo = TestSupport.BareGizmo("tree");
            ModelManager models = TestSupport.Bare<ModelManager>();
            typeof(ModelManager).GetProperty("Models").SetValue(models, new Dictionary<string, Model> { { "Models/tree", null } });
            StackList undo = new StackList(50);
            // The arguments pair each editor member name with the value it gets, and the click
            // handler is then invoked by name with a null sender.
            TestSupport.BareEditor("editor", form, "scene", scene, "gizmo", gizmo, "modelManager", models, "undoActions", undo)
                .Call("tsDuplicateObjects_Click", null, EventArgs.Empty);

            // With "tree" and "tree_1" both in the scene, the test expects the copy under
            // "tree_2".
            BaseObject copy = scene.GetBaseObject("tree_2");
            Assert.Equal(new[] { tree.Position, tree.Scale }, new[] { copy.Position, copy.Scale });
            // Only the copy is selected afterwards, not the original it came from.
            Assert.Equal(new[] { "tree_2" }, gizmo.Transforms.Objects);
            Assert.Same(copy, form.propertyGrid.SelectedObject);
            Assert.NotNull(objectTree.GetNodeFromGroupPath("Objects", "tree_2"));

            // The duplicate must have pushed an action onto the undo stack, and undoing it takes
            // the copy out of the scene again.
            undo.Pop().Undo();
            Assert.False(scene.Contains("tree_2"));
        }

        [Fact]
        public void AssetTreeKeepsEachTopFolderAtTheRoot()
        {
            TreeView assets = new TreeView();
            // PopulateTreeView is static, so it is invoked on the type, with '\' as the path
            // separator.
            typeof(Editor).Call("PopulateTreeView", assets, new List<string> { @"Models\box", @"Props\rock" }, '\\');
            // Each top folder becomes a root node whose key keeps the trailing separator.
            Assert.Equal(new[] { @"Models\", @"Props\" }, assets.Nodes.Cast<TreeNode>().Select(n => n.Name));
        }
    }
}
