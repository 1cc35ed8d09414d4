using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SceneEngine;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>Issue 9, job 8: the Terrain tab as the editor's own handlers (wired by SetUpEventHandlers) and EditTerrain run it.</summary>
    [Collection("EngineGlobals")]
    public class TerrainJobTests : IDisposable
    {
        private readonly UI.Editor form = new UI.Editor();
        private readonly Scene scene = new Scene();
        private readonly Editor editor = (Editor)FormatterServices.GetUninitializedObject(typeof(Editor));
        private readonly HeightMap heightMap = new HeightMap(10f);

        public TerrainJobTests()
        {
            GC.SuppressFinalize(editor);
            Gizmo gizmo = (Gizmo)FormatterServices.GetUninitializedObject(typeof(Gizmo));
            gizmo.Transforms = new GroupObject();
            Set("editor", form);
            Set("scene", scene);
            Set("gizmo", gizmo);
            Set("undoActions", new StackList(50));
            Set("redoActions", new StackList(50));
            Call("SetUpEventHandlers");
            // As InitializeEditor does for a scene with terrain.
            heightMap.CreateNewHeightMap(MapSize.Small);
            scene.HeightMap = heightMap;
            heightMap.HeightMapChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), editor, "HeightMap_TextureChanged");
            heightMap.ColorMapChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), editor, "HeightMap_ColorMapChanged");
            Call("UpdateTerrainTab", true);
        }

        public void Dispose()
        {
            Preferences.Default.PropertyChanged -= (PropertyChangedEventHandler)Delegate.CreateDelegate(typeof(PropertyChangedEventHandler), editor, "Default_PropertyChanged");
            Mouse.WindowHandle = IntPtr.Zero;
            form.Dispose();
        }

        private void Set(string field, object value)
        {
            typeof(Editor).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(editor, value);
        }

        private void Call(string method, params object[] args)
        {
            typeof(Editor).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, args);
        }

        private static MouseState Left(ButtonState state)
        {
            return (MouseState)Activator.CreateInstance(typeof(MouseState), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { 0, 0, state, ButtonState.Released, ButtonState.Released }, null);
        }

        /// <summary>Holds the left button over world (400, 300) for some frames with the given tool, then releases it.</summary>
        private void Stroke(ComponentFactory.Krypton.Toolkit.KryptonCheckButton tool)
        {
            form.terrainTools.CheckedButton = tool;
            Set("mouseRay", new Ray(new Vector3(400, 1000, 300), Vector3.Down));
            Set("mouseState", Left(ButtonState.Pressed));
            for (int i = 0; i < 10; i++)
                Call("EditTerrain");
            Set("prevMouseState", Left(ButtonState.Pressed));
            Set("mouseState", Left(ButtonState.Released));
            Call("EditTerrain");
        }

        [Fact]
        public void MouseStrokesShowInTheThumbnails()
        {
            // Samples are 10 apart and the 64-pixel thumbnails halve the 128 samples: (400, 300) is pixel (20, 15).
            Stroke(form.btnRaise);
            Bitmap heights = (Bitmap)form.pbHeightMap.Image;
            Assert.True(heights.GetPixel(20, 15).R > 0);
            Assert.Equal(0, heights.GetPixel(40, 40).R);

            form.tbTerrainTexture.SelectedIndex = 1;
            Stroke(form.btnPaint);
            System.Drawing.Color painted = ((Bitmap)form.pbColorMap.Image).GetPixel(20, 15);
            Assert.True(painted.G > 0 && painted.A == 255, painted.ToString());
        }

        [Fact]
        public void MaterialScaleBoxesSetTheScaleAndResetWithoutTerrain()
        {
            form.tbTerrainTexture2.Value = 25;
            Assert.Equal(25f, heightMap.Materials[2].Scale);

            // Clear, then open a scene without terrain: the boxes go back to 10.
            Call("btnClearHeightMap_Click", null, EventArgs.Empty);
            Call("UpdateTerrainTab", false);
            Assert.Equal(10m, form.tbTerrainTexture2.Value);
        }
    }
}
