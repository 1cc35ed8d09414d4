using System;
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SceneEngine;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>Issue 9, job 8: the Terrain tab as the editor's own handlers (wired by SetUpEventHandlers) and EditTerrain run it.</summary>
    [Collection("EngineGlobals")]
    public class TerrainJobTests : WiredEditor
    {
        private readonly HeightMap heightMap = new HeightMap(10f);

        public TerrainJobTests()
        {
            // As InitializeEditor does for a scene with terrain.
            heightMap.CreateNewHeightMap(MapSize.Small);
            scene.HeightMap = heightMap;
            heightMap.HeightMapChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), editor, "HeightMap_TextureChanged");
            heightMap.ColorMapChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), editor, "HeightMap_ColorMapChanged");
            editor.Call("UpdateTerrainTab", true);
        }

        private static MouseState Left(ButtonState state)
        {
            return (MouseState)Activator.CreateInstance(typeof(MouseState), TestSupport.Private, null,
                new object[] { 0, 0, state, ButtonState.Released, ButtonState.Released }, null);
        }

        /// <summary>Holds the left button over world (400, 300) for some frames with the given tool, then releases it.</summary>
        private void Stroke(ComponentFactory.Krypton.Toolkit.KryptonCheckButton tool)
        {
            form.terrainTools.CheckedButton = tool;
            editor.Set("mouseRay", new Ray(new Vector3(400, 1000, 300), Vector3.Down));
            editor.Set("mouseState", Left(ButtonState.Pressed));
            for (int i = 0; i < 10; i++)
                editor.Call("EditTerrain");
            editor.Set("prevMouseState", Left(ButtonState.Pressed));
            editor.Set("mouseState", Left(ButtonState.Released));
            editor.Call("EditTerrain");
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
            editor.Call("btnClearHeightMap_Click", null, EventArgs.Empty);
            editor.Call("UpdateTerrainTab", false);
            Assert.Equal(10m, form.tbTerrainTexture2.Value);
        }
    }
}
