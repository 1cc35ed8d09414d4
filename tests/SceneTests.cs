/*
 * Tests the scene engine on its own: saving and loading a scene file, picking objects with a ray
 * and renaming objects through their Name property. The save and load test writes a small compiled
 * model into a temp folder and points EngineGlobals.Content at it, so loading the scene also loads
 * each object's model and its vertices. The shared triangle list serves twice: the picking test
 * uses it as object vertices, and the model writer stores it as the model's tag vertices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using SceneEngine;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>Scene save/load, picking and renaming (SceneEngine).</summary>
    [Collection("EngineGlobals")]
    public class SceneTests
    {
        /// <summary>
        /// A triangle in the z = 0 plane spanning x from -1 to 1 and y from -1 to 1; it contains
        /// the point (0, 0), so a ray from the origin along -Z hits it at the object's own z
        /// offset.
        /// </summary>
        private static readonly List<Vector3> triangle = new List<Vector3> { new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(0, 1, 0) };

        [Fact]
        public void SaveThenLoadRestoresObjects()
        {
            string folder = TestSupport.NewTempFolder();
            Directory.CreateDirectory(Path.Combine(folder, "Models"));
            WriteTriangleModel(Path.Combine(folder, "Models", "tri.xnb"));
            // The content root is the temp folder, so the ModelPath Models\tri resolves to the
            // Models/tri.xnb just written.
            EngineGlobals.Content = new ContentManager(new GameServiceContainer(), folder);

            Scene scene = new Scene();
            scene.Add("rock", new BaseObject("rock", null) { GroupPath = "Objects|Rocks", ModelPath = @"Models\tri", Position = new Vector3(1.5f, -2, 3.25f), Scale = new Vector3(2, 2, 2) });
            // The two objects use a backslash and a forward-slash model path, a fractional
            // position, a non-default scale and rotation, and PlaceOnTerrain, so every field
            // compared after loading has a non-default value.
            scene.Add("tree", new BaseObject("tree", null) { GroupPath = "Objects|Trees", ModelPath = "Models/tri", Rotation = Quaternion.CreateFromAxisAngle(Vector3.Up, 0.7f), PlaceOnTerrain = true });
            string path = Path.Combine(folder, "test.scn");
            scene.Save(path);

            Scene loaded = new Scene();
            loaded.Add("old", new BaseObject("old", null));
            // Loading into a scene that already holds old must replace its contents, leaving only
            // rock and tree in that order.
            loaded.Load(path);

            Assert.Equal(new[] { "rock", "tree" }, loaded.ObjectNames);
            foreach (BaseObject o in scene.SceneObjects)
            {
                BaseObject l = loaded.GetBaseObject(o.Name);
                Assert.Equal(new object[] { o.GroupPath, o.ModelPath, o.Position, o.Rotation, o.Scale, o.PlaceOnTerrain },
                    new object[] { l.GroupPath, l.ModelPath, l.Position, l.Rotation, l.Scale, l.PlaceOnTerrain });
                // The three vertices come from the model's ModelInformation tag, so each loaded
                // object got its model.
                Assert.Equal(3, l.Vertices.Count);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PickingFindsTheNearerObject()
        {
            Scene scene = new Scene();
            scene.Add("far", new BaseObject("far", null) { Vertices = triangle, Position = new Vector3(0, 0, -20) });
            scene.Add("near", new BaseObject("near", null) { Vertices = triangle, Position = new Vector3(0, 0, -10) });
            // Both objects use the same triangle, at z = -20 and z = -10, and Vector3.Forward is
            // -Z, so the ray crosses both and the nearer one, at distance 10, must be chosen.
            Ray ray = new Ray(Vector3.Zero, Vector3.Forward);

            Assert.Equal("near", scene.GetClickedBaseObject(ray, string.Empty).Name);
            // The clicked point is where the ray meets near's triangle, (0, 0, -10).
            Assert.Equal(new Vector3(0, 0, -10), scene.GetClickedPoint(ray));
            // A ray pointing up misses both triangles, so no object is returned.
            Assert.Null(scene.GetClickedBaseObject(new Ray(Vector3.Zero, Vector3.Up), string.Empty));
        }

        [Fact]
        public void RenameReKeysAndRaisesObjectRenamed()
        {
            Scene scene = new Scene();
            BaseObject box = new BaseObject("a", null);
            scene.Add("a", box);
            scene.Add("c", new BaseObject("c", null));
            SceneEngine.RenamedEventArgs args = null;
            scene.ObjectRenamed += (s, e) => args = e;

            // Only the object itself is renamed; the scene must react by raising ObjectRenamed and
            // moving the object to its new key.
            box.Name = "b";

            Assert.Equal(new[] { "a", "b" }, new[] { args.PreviousName, args.NewName });
            Assert.Same(box, scene.GetBaseObject("b"));
            Assert.Null(scene.GetBaseObject("a"));
            // Renaming to a name another object already uses throws ArgumentException.
            Assert.Throws<ArgumentException>(() => box.Name = "c");
        }

        /// <summary>A compiled model (one bone, no meshes) whose Tag is a ModelInformation with one triangle.</summary>
        private static void WriteTriangleModel(string path)
        {
            TestSupport.WriteXnb(path, w =>
            {
                w.Write(1);
                w.Write("");
                // The sixteen floats are 1 at indices 0, 5, 10 and 15 and 0 elsewhere, which is a
                // 4x4 identity matrix.
                for (int i = 0; i < 16; i++)
                    w.Write(i % 5 == 0 ? 1f : 0f);
                w.Write(-1);
                w.Write(0);
                w.Write(0);
                w.Write((byte)2);
                w.Write(0);
                // The tag data ends with the vertex count and then each vertex as three floats, X,
                // Y and Z.
                w.Write(triangle.Count);
                foreach (Vector3 v in triangle)
                {
                    w.Write(v.X);
                    w.Write(v.Y);
                    w.Write(v.Z);
                }
            }, "Microsoft.Xna.Framework.Content.ModelReader", "SceneEngine.ModelInformationReader, SceneEngine");
        }
    }
}
