/*
 * Builds HeightMaps directly and checks what the terrain operations leave in their textures, quad
 * tree and saved scenes. Aim puts the cursor at a world point, and Raised uses it to build a map
 * with a bump at sample (40, 30). Pixels reads a texture back so results can be compared sample by
 * sample. The scene test writes compiled textures with WriteTexture, then loads the scene through
 * a ContentManager set on EngineGlobals. That shared global is why the class sits in the
 * EngineGlobals collection.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SceneEngine;
using Xunit;

namespace SceneEditor.Tests
{
    /// <summary>
    /// The terrain jobs (DESIGN.md, job 7) driven the way Editor.EditTerrain and the terrain menus drive them.
    /// </summary>
    [Collection("EngineGlobals")]
    public class TerrainTests
    {
        /// <summary>Points the cursor at a world point as Editor.EditTerrain does.</summary>
        static void Aim(HeightMap heightMap, Vector3 point)
        {
            // The point is snapped down to a whole cell and then divided by the map's world
            // extent, giving a fraction of the map. For example, X = 400 with CellSize 10 on a
            // 128-sample map gives 400 / 1280 = 0.3125, and Z = 300 gives 0.234375.
            heightMap.groundCursorPosition.X = (int)(point.X / heightMap.CellSize) * (int)(heightMap.CellSize) / (heightMap.Size * heightMap.CellSize);
            // Y is kept as a world height, not turned into a fraction.
            heightMap.groundCursorPosition.Y = point.Y;
            heightMap.groundCursorPosition.Z = (int)(point.Z / heightMap.CellSize) * (int)(heightMap.CellSize) / (heightMap.Size * heightMap.CellSize);
        }

        /// <summary>
        /// The data is row-major, so the sample at (x, y) is at index y * Width + x.
        /// </summary>
        static Color[] Pixels(Texture2D texture)
        {
            var data = new Color[texture.Width * texture.Height];
            texture.GetData(data);
            return data;
        }

        /// <summary>
        /// Aims at world (400, 300), which is sample (40, 30), and uses a radius-2 brush.
        /// </summary>
        static HeightMap Raised(MapSize size, int calls)
        {
            var heightMap = new HeightMap(10f);
            heightMap.CreateNewHeightMap(size);
            Aim(heightMap, new Vector3(400, 0, 300));
            heightMap.CursorSize = 2;
            heightMap.CursorStrength = 50;
            for (int i = 0; i < calls; i++)
            {
                heightMap.RaiseHeight();
            }
            // The height texture is only refreshed here, so it reflects all the raises before
            // anyone reads it.
            heightMap.UpdateHeightTexture();
            return heightMap;
        }

        [Fact]
        public void RaiseLiftsOnlyTheCursorAndLowerUndoesIt()
        {
            HeightMap heightMap = Raised(MapSize.Small, 10);
            Color[] raised = Pixels(heightMap.Texture);
            for (int i = 0; i < raised.Length; i++)
            {
                // Offsets are measured from sample (40, 30) on the 128-wide map. Only samples with
                // dx² + dz² <= 4 may be lifted, and every one of them must be.
                int dx = i % 128 - 40, dz = i / 128 - 30;
                Assert.Equal(dx * dx + dz * dz <= 4, raised[i].R > 0);
            }

            // The same number of lowers at the same strength must bring every sample back to zero.
            for (int i = 0; i < 10; i++)
            {
                heightMap.LowerHeight();
            }
            heightMap.UpdateHeightTexture();
            Assert.All(Pixels(heightMap.Texture), c => Assert.Equal(0, c.R));
        }

        [Fact]
        public void RayStraightDownHitsTheRaisedHeight()
        {
            HeightMap heightMap = Raised(MapSize.Small, 10);
            // The ray starts 1000 above the bump and points straight down. A hit height of 50
            // means a distance of 950, and one vertex of the hit triangle must be at 50.
            var ray = new Ray(new Vector3(400, 1000, 300), Vector3.Down);
            var triangle = new Triangle();
            float? distance = heightMap.QuadTree.Intersects(ref ray, ref triangle);
            Assert.Equal(1000f - 50f, distance.Value, 3);
            Assert.Contains(50f, new[] { triangle.V0.Y, triangle.V1.Y, triangle.V2.Y });

            // X = -5 lies outside the map, so the quad tree reports no hit.
            ray.Position = new Vector3(-5, 1000, 300);
            Assert.Null(heightMap.QuadTree.Intersects(ref ray, ref triangle));
        }

        [Fact]
        public void HeightMapSurvivesPngRoundTrip()
        {
            var source = new HeightMap(10f);
            source.CreateNewHeightMap(MapSize.Small);
            source.RandomizeHeight(GenerationType.Perlin, false);
            var stream = new MemoryStream();
            source.Texture.SaveAsPng(stream, source.Texture.Width, source.Texture.Height);
            stream.Position = 0;

            // As Editor.LoadHeightMap does for a scene without terrain: a medium map first.
            var loaded = new HeightMap(10f);
            loaded.CreateNewHeightMap(MapSize.Medium);
            loaded.LoadHeightMap(Texture2D.FromStream(null, stream));

            // The size follows the 128-pixel image, not the medium map created first.
            Assert.Equal(128, loaded.Size);
            Assert.Equal(Pixels(source.Texture), Pixels(loaded.Texture));
        }

        [Fact]
        public void PerlinOverlayKeepsEarlierRelief()
        {
            HeightMap heightMap = Raised(MapSize.Large, 60);
            heightMap.RandomizeHeight(GenerationType.Perlin, true);
            Color[] p = Pixels(heightMap.Texture);
            // The Large map is 512 samples wide. The centre is sample (40, 30), and its neighbours
            // are 6 samples away along each axis.
            int centre = 30 * 512 + 40;
            float around = (p[centre - 6].R + p[centre + 6].R + p[centre - 6 * 512].R + p[centre + 6 * 512].R) / 4f;
            // The bump was 300 of 512 high (149 grey levels). The overlay noise (at most 64 levels either way)
            // changes little over 6 samples, so without the bump the step stays near 0.
            Assert.True(p[centre].R - around > 50, (p[centre].R - around).ToString());
        }

        [Fact]
        public void PaintRaisesTheChosenWeight()
        {
            var heightMap = new HeightMap(10f);
            heightMap.CreateNewHeightMap(MapSize.Small);
            // Sample (40, 30) must gain blue weight and lose some red. Sample (45, 30), outside
            // the paint, must keep the default of full red and nothing else.
            heightMap.Paint(40, 30, 2);
            heightMap.UpdateColorTexture(true);
            Color painted = Pixels(heightMap.ColorMap)[30 * 128 + 40];
            Assert.True(painted.B > 0 && painted.R < 255);
            Assert.Equal(new Color(255, 0, 0, 0), Pixels(heightMap.ColorMap)[30 * 128 + 45]);
        }

        [Fact]
        public void SceneKeepsTerrainSettings()
        {
            string root = TestSupport.NewTempFolder();
            Directory.CreateDirectory(Path.Combine(root, "Terrain"));
            try
            {
                HeightMap heightMap = Raised(MapSize.Small, 10);
                heightMap.UpdateMaxHeight(300f);
                // The file is written where the HeightMapPath of "Terrain\\Height" points, so the
                // loaded scene finds it.
                WriteTexture(Path.Combine(root, "Terrain", "Height.xnb"), heightMap.Texture);
                // A 2x2 texture lets the Width check below show that the material texture really
                // was loaded.
                WriteTexture(Path.Combine(root, "Terrain", "Rock.xnb"), new Texture2D(null, 2, 2));
                heightMap.SetTerrainMaterial(3, null, "Terrain\\Rock.png");
                heightMap.SetMaterialScale(3, 25f);
                var scene = new Scene { HeightMap = heightMap, HeightMapPath = "Terrain\\Height" };
                string file = Path.Combine(root, "a.scn");
                scene.Save(file);

                // Scene.Load reads content through this global manager, rooted at the temp folder.
                EngineGlobals.Content = new ContentManager(new GameServiceContainer(), root);
                var loaded = new Scene();
                loaded.Load(file);

                HeightMap map = loaded.HeightMap;
                Assert.Equal("Terrain\\Height", loaded.HeightMapPath);
                // No colour map was set, so the saved path comes back empty.
                Assert.Equal(string.Empty, loaded.ColorMapPath);
                Assert.Equal(new object[] { 10f, 300f, 25f, "Terrain\\Rock.png", 2 },
                    new object[] { map.CellSize, map.MaxHeight, map.Materials[3].Scale, map.Materials[3].TexturePath, map.Materials[3].Texture.Width });
                Assert.Equal(Pixels(heightMap.Texture), Pixels(map.Texture));
            }
            finally
            {
                // The folder is removed even when an assertion fails.
                Directory.Delete(root, true);
            }
        }

        /// <summary>Writes a texture as compiled content (contracts §1: Texture2DReader data).</summary>
        static void WriteTexture(string path, Texture2D texture)
        {
            // The texture is written as width, height, then four bytes per pixel in row-major
            // order, for the one reader named.
            TestSupport.WriteXnb(path, writer =>
            {
                writer.Write(texture.Width);
                writer.Write(texture.Height);
                foreach (Color c in Pixels(texture))
                {
                    writer.Write(new[] { c.R, c.G, c.B, c.A });
                }
            }, "Microsoft.Xna.Framework.Content.Texture2DReader");
        }
    }
}
