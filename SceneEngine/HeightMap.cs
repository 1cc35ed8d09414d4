using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SceneEngine
{
    /// <summary>
    /// A square terrain of Size x Size height samples; sample (x, z) lies at (x * CellSize, height, z * CellSize).
    /// Heights go from 0 to MaxHeight. The colour map holds the weights of materials 1-4 per sample as R, G, B, A.
    /// Sculpting acts around groundCursorPosition within CursorSize samples; the textures follow the heights and
    /// weights when UpdateHeightTexture / UpdateColorTexture are called (the editor does so on mouse release).
    /// </summary>
    public class HeightMap
    {
        float[] heights = new float[0];
        float[] weights = new float[0];
        float maxHeight = 512f;
        int cursorSize = 2;
        int cursorStrength = 20;
        int rampX = -1, rampZ;
        float rampHeight;
        readonly Random random = new Random();

        /// <summary>
        /// The cursor: X and Z are fractions of the map width (sample index / Size), Y the world height under it.
        /// </summary>
        public Vector3 groundCursorPosition;

        public event EventHandler HeightMapChanged;
        public event EventHandler ColorMapChanged;

        public HeightMap(float cellSize)
        {
            CellSize = cellSize;
            Materials = new TerrainMaterial[5];
            Color[] colors = { Color.White, new Color(60, 140, 40, 255), new Color(120, 90, 60, 255), new Color(128, 128, 128, 255), Color.White };
            for (int i = 1; i <= 4; i++)
            {
                Materials[i] = new TerrainMaterial { Texture = new Texture2D(EngineGlobals.GraphicsDevice, 4, 4) };
                Materials[i].Texture.SetData(Fill(colors[i], 16));
            }
            Effect = new TerrainEffect();
            QuadTree = new QuadTree(this);
        }

        public float CellSize { get; private set; }
        /// <summary>Height samples per side.</summary>
        public int Size { get; private set; }
        public float MaxHeight { get { return maxHeight; } }
        /// <summary>The heights as a grey texture (0 = ground, white = MaxHeight).</summary>
        public Texture2D Texture { get; private set; }
        /// <summary>The weights of materials 1-4 as R, G, B, A.</summary>
        public Texture2D ColorMap { get; private set; }
        /// <summary>Materials 1-4; index 0 is unused so that the channel numbers index it directly.</summary>
        public TerrainMaterial[] Materials { get; private set; }
        public TerrainEffect Effect { get; private set; }
        public QuadTree QuadTree { get; private set; }
        /// <summary>The height FlattenVertices levels towards.</summary>
        public float FlattenHeight { get; set; }
        /// <summary>Cursor radius in samples.</summary>
        public int CursorSize { get { return cursorSize; } set { cursorSize = Math.Max(0, value); } }
        public int CursorStrength { get { return cursorStrength; } set { cursorStrength = value; } }

        internal float[] Heights { get { return heights; } }

        /// <summary>
        /// Makes a flat map of the given size with material 1 everywhere.
        /// </summary>
        public void CreateNewHeightMap(MapSize size)
        {
            Create(128 << (int)size);
        }

        internal void Create(int size)
        {
            Size = size;
            heights = new float[size * size];
            weights = new float[size * size * 4];
            for (int i = 0; i < weights.Length; i += 4)
            {
                weights[i] = 1f;
            }
            Texture = new Texture2D(EngineGlobals.GraphicsDevice, size, size);
            ColorMap = new Texture2D(EngineGlobals.GraphicsDevice, size, size);
            UpdateHeightTexture();
            UpdateColorTexture(true);
        }

        /// <summary>
        /// Takes the heights from a square texture's grey (red) values, scaled to MaxHeight. The map must
        /// exist (CreateNewHeightMap); a texture of another size resizes it, resampling the colour map.
        /// </summary>
        public void LoadHeightMap(Texture2D texture)
        {
            Color[] data = GetPixels(texture);
            if (texture.Width != Size)
            {
                Color[] colors = GetPixels(ColorMap);
                int old = Size;
                Size = texture.Width;
                weights = new float[Size * Size * 4];
                SetWeights(colors, old);
                Texture = new Texture2D(EngineGlobals.GraphicsDevice, Size, Size);
                ColorMap = new Texture2D(EngineGlobals.GraphicsDevice, Size, Size);
                UpdateColorTexture(true);
            }
            heights = new float[Size * Size];
            for (int i = 0; i < heights.Length; i++)
            {
                heights[i] = data[i].R / 255f * maxHeight;
            }
            UpdateHeightTexture();
        }

        /// <summary>
        /// Takes the material weights from a square texture (R, G, B, A = materials 1-4), resampled to Size.
        /// </summary>
        public void LoadColormap(Texture2D texture)
        {
            SetWeights(GetPixels(texture), texture.Width);
            UpdateColorTexture(true);
        }

        /// <summary>
        /// Writes the heights into Texture and raises HeightMapChanged.
        /// </summary>
        public void UpdateHeightTexture()
        {
            Color[] data = new Color[heights.Length];
            for (int i = 0; i < data.Length; i++)
            {
                int grey = (int)Math.Round(heights[i] / maxHeight * 255f);
                data[i] = new Color(grey, grey, grey, 255);
            }
            Texture.SetData(data);
            rampX = -1;
            QuadTree.Invalidate();
            HeightMapChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the material weights into ColorMap; raises ColorMapChanged when raiseEvent is true.
        /// </summary>
        public void UpdateColorTexture(bool raiseEvent)
        {
            Color[] data = new Color[weights.Length / 4];
            for (int i = 0; i < data.Length; i++)
            {
                int w = i * 4;
                data[i] = new Color((int)Math.Round(weights[w] * 255), (int)Math.Round(weights[w + 1] * 255),
                    (int)Math.Round(weights[w + 2] * 255), (int)Math.Round(weights[w + 3] * 255));
            }
            ColorMap.SetData(data);
            if (raiseEvent)
            {
                ColorMapChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets a new maximum height; the heights are scaled with it, so the height texture stays the same.
        /// </summary>
        public void UpdateMaxHeight(float height)
        {
            for (int i = 0; i < heights.Length; i++)
            {
                heights[i] *= height / maxHeight;
            }
            maxHeight = height;
            QuadTree.Invalidate();
        }

        /// <summary>Sets the tiling scale of material 1-4.</summary>
        public void SetMaterialScale(int channel, float scale)
        {
            Materials[channel].Scale = scale;
        }

        /// <summary>Sets the texture of material 1-4 and its content path (with ".png").</summary>
        public void SetTerrainMaterial(int channel, Texture2D texture, string path)
        {
            Materials[channel].Texture = texture;
            Materials[channel].TexturePath = path;
        }

        #region Sculpting

        /// <summary>Lifts the samples within the cursor, most at its centre.</summary>
        public void RaiseHeight()
        {
            ForCursor(CursorX, CursorZ, (i, f) => heights[i] = Clamp(heights[i] + cursorStrength * 0.1f * f));
        }

        /// <summary>Lowers the samples within the cursor, most at its centre.</summary>
        public void LowerHeight()
        {
            ForCursor(CursorX, CursorZ, (i, f) => heights[i] = Clamp(heights[i] - cursorStrength * 0.1f * f));
        }

        /// <summary>Moves the samples within the cursor towards the average of their neighbours.</summary>
        public void Smooth()
        {
            ForCursor(CursorX, CursorZ, (i, f) => heights[i] += (Average(heights, i % Size, i / Size) - heights[i]) * Blend(f));
        }

        /// <summary>Moves the samples within the cursor towards FlattenHeight.</summary>
        public void FlattenVertices()
        {
            ForCursor(CursorX, CursorZ, (i, f) => heights[i] += (Clamp(FlattenHeight) - heights[i]) * Blend(f));
        }

        /// <summary>
        /// Builds a ramp while the mouse is held: the first call after a texture update marks its start (the
        /// sample and height under the cursor); later calls make a straight slope, CursorSize wide, from the
        /// start to the height under the cursor now.
        /// </summary>
        public void CreateRamp()
        {
            int x = CursorX, z = CursorZ;
            if (rampX < 0)
            {
                rampX = x;
                rampZ = z;
                rampHeight = Clamp(groundCursorPosition.Y);
                return;
            }
            float endHeight = Clamp(groundCursorPosition.Y);
            float dx = x - rampX, dz = z - rampZ, length = dx * dx + dz * dz;
            if (length == 0)
            {
                return;
            }
            int steps = (int)Math.Ceiling(Math.Sqrt(length));
            for (int s = 0; s <= steps; s++)
            {
                float t = (float)s / steps;
                float h = rampHeight + (endHeight - rampHeight) * t;
                ForCursor((int)Math.Round(rampX + dx * t), (int)Math.Round(rampZ + dz * t), (i, f) => heights[i] = h);
            }
        }

        /// <summary>
        /// Raises the weight of material texture + 1 (texture 0..3) around sample (cellX, cellZ); the weights
        /// of each sample keep summing to one.
        /// </summary>
        public void Paint(int cellX, int cellZ, int texture)
        {
            ForCursor(cellX, cellZ, (i, f) =>
            {
                int w = i * 4;
                weights[w + texture] += cursorStrength / 100f * f;
                float sum = weights[w] + weights[w + 1] + weights[w + 2] + weights[w + 3];
                for (int c = 0; c < 4; c++)
                {
                    weights[w + c] /= sum;
                }
            });
        }

        #endregion

        /// <summary>
        /// Fills the map with noise. With overlay the noise (up to a quarter of MaxHeight either way) is added
        /// to the current heights; otherwise it replaces them over the whole height range.
        /// </summary>
        public void RandomizeHeight(GenerationType type, bool overlay)
        {
            int[] perm = new int[512];
            for (int i = 0; i < 256; i++)
            {
                perm[i] = i;
            }
            for (int i = 255; i > 0; i--)
            {
                int j = random.Next(i + 1), t = perm[i];
                perm[i] = perm[j];
                perm[j] = t;
            }
            Array.Copy(perm, 0, perm, 256, 256);
            float offset = (float)random.NextDouble() * 256;

            for (int z = 0; z < Size; z++)
            {
                for (int x = 0; x < Size; x++)
                {
                    float n = type == GenerationType.Random ? (float)random.NextDouble() * 2 - 1 : Fractal(perm, offset + x * 4f / Size, offset + z * 4f / Size);
                    int i = z * Size + x;
                    heights[i] = Clamp(overlay ? heights[i] + n * maxHeight * 0.25f : (n * 0.5f + 0.5f) * maxHeight);
                }
            }
            UpdateHeightTexture();
        }

        /// <summary>One pass over the whole map setting each height to the average of it and its neighbours.</summary>
        public void SmoothHeightMap()
        {
            float[] old = (float[])heights.Clone();
            for (int i = 0; i < heights.Length; i++)
            {
                heights[i] = Average(old, i % Size, i / Size);
            }
            UpdateHeightTexture();
        }

        /// <summary>
        /// Sets the material weights from the terrain's shape: material 3 on steep slopes, elsewhere material 1
        /// low, 2 in the middle and 4 high up.
        /// </summary>
        public void GenerateColorMap()
        {
            for (int z = 0; z < Size; z++)
            {
                for (int x = 0; x < Size; x++)
                {
                    int i = z * Size + x, w = i * 4;
                    float slope = 0;
                    for (int d = 0; d < 4; d++)
                    {
                        int nx = Math.Min(Size - 1, Math.Max(0, x + (d == 0 ? 1 : d == 1 ? -1 : 0)));
                        int nz = Math.Min(Size - 1, Math.Max(0, z + (d == 2 ? 1 : d == 3 ? -1 : 0)));
                        slope = Math.Max(slope, Math.Abs(heights[nz * Size + nx] - heights[i]) / CellSize);
                    }
                    float h = heights[i] / maxHeight;
                    float steep = MathHelper.Clamp((slope - 0.5f) * 2, 0, 1);
                    float low = MathHelper.Clamp(1 - h * 4, 0, 1);
                    float mid = MathHelper.Clamp(1 - Math.Abs(h - 0.4f) * 5, 0, 1);
                    float high = MathHelper.Clamp((h - 0.6f) * 5, 0, 1);
                    float sum = low + mid + high;
                    if (sum == 0)
                    {
                        low = sum = 1;
                    }
                    weights[w] = low / sum * (1 - steep);
                    weights[w + 1] = mid / sum * (1 - steep);
                    weights[w + 2] = steep;
                    weights[w + 3] = high / sum * (1 - steep);
                }
            }
            UpdateColorTexture(true);
        }

        /// <summary>
        /// Hands the camera to the effect; the renderer stand-in draws nothing, so there is no mesh to submit.
        /// </summary>
        public void Draw(ICamera camera)
        {
            Effect.View = camera.View;
            Effect.Projection = camera.Projection;
        }

        #region Helpers

        int CursorX { get { return (int)Math.Round(groundCursorPosition.X * Size); } }
        int CursorZ { get { return (int)Math.Round(groundCursorPosition.Z * Size); } }

        float Clamp(float height)
        {
            return MathHelper.Clamp(height, 0, maxHeight);
        }

        float Blend(float falloff)
        {
            return Math.Min(1f, cursorStrength / 100f * falloff);
        }

        /// <summary>
        /// Calls action(index, falloff) for every sample within CursorSize of (cx, cz); the falloff is 1 at
        /// the centre and drops linearly towards the rim.
        /// </summary>
        void ForCursor(int cx, int cz, Action<int, float> action)
        {
            for (int z = Math.Max(0, cz - cursorSize); z <= Math.Min(Size - 1, cz + cursorSize); z++)
            {
                for (int x = Math.Max(0, cx - cursorSize); x <= Math.Min(Size - 1, cx + cursorSize); x++)
                {
                    float d = (float)Math.Sqrt((x - cx) * (x - cx) + (z - cz) * (z - cz));
                    if (d <= cursorSize)
                    {
                        action(z * Size + x, 1 - d / (cursorSize + 1));
                    }
                }
            }
            QuadTree.Invalidate(cx - cursorSize, cz - cursorSize, cx + cursorSize, cz + cursorSize);
        }

        float Average(float[] source, int x, int z)
        {
            float sum = 0;
            int count = 0;
            for (int nz = Math.Max(0, z - 1); nz <= Math.Min(Size - 1, z + 1); nz++)
            {
                for (int nx = Math.Max(0, x - 1); nx <= Math.Min(Size - 1, x + 1); nx++)
                {
                    sum += source[nz * Size + nx];
                    count++;
                }
            }
            return sum / count;
        }

        /// <summary>Copies colours of a square map `width` wide into the weights, nearest sample.</summary>
        void SetWeights(Color[] colors, int width)
        {
            for (int z = 0; z < Size; z++)
            {
                for (int x = 0; x < Size; x++)
                {
                    Color c = colors[z * width / Size * width + x * width / Size];
                    int w = (z * Size + x) * 4;
                    weights[w] = c.R / 255f;
                    weights[w + 1] = c.G / 255f;
                    weights[w + 2] = c.B / 255f;
                    weights[w + 3] = c.A / 255f;
                }
            }
        }

        static Color[] GetPixels(Texture2D texture)
        {
            Color[] data = new Color[texture.Width * texture.Height];
            texture.GetData(data);
            return data;
        }

        static Color[] Fill(Color color, int count)
        {
            Color[] data = new Color[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = color;
            }
            return data;
        }

        /// <summary>Four octaves of Perlin gradient noise, roughly in -1..1.</summary>
        static float Fractal(int[] perm, float x, float y)
        {
            float sum = 0, amplitude = 1;
            for (int o = 0; o < 4; o++)
            {
                sum += Noise(perm, x, y) * amplitude;
                x *= 2;
                y *= 2;
                amplitude *= 0.5f;
            }
            return MathHelper.Clamp(sum / 1.2f, -1, 1);
        }

        static float Noise(int[] perm, float x, float y)
        {
            int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
            float xf = x - xi, yf = y - yi;
            xi &= 255;
            yi &= 255;
            float u = xf * xf * xf * (xf * (xf * 6 - 15) + 10), v = yf * yf * yf * (yf * (yf * 6 - 15) + 10);
            float a = MathHelper.Lerp(Gradient(perm[perm[xi] + yi], xf, yf), Gradient(perm[perm[xi + 1] + yi], xf - 1, yf), u);
            float b = MathHelper.Lerp(Gradient(perm[perm[xi] + yi + 1], xf, yf - 1), Gradient(perm[perm[xi + 1] + yi + 1], xf - 1, yf - 1), u);
            return MathHelper.Lerp(a, b, v);
        }

        static float Gradient(int hash, float x, float y)
        {
            return ((hash & 1) == 0 ? x : -x) + ((hash & 2) == 0 ? y : -y);
        }

        #endregion
    }
}
