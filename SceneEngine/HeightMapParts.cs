using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SceneEngine
{
    /// <summary>
    /// The three sizes of a new terrain: 128, 256 and 512 height samples per side.
    /// </summary>
    public enum MapSize
    {
        Small,
        Medium,
        Large
    }

    /// <summary>
    /// How HeightMap.RandomizeHeight makes its heights: smooth Perlin noise or a random value per sample.
    /// </summary>
    public enum GenerationType
    {
        Perlin,
        Random
    }

    /// <summary>
    /// One of the four terrain materials: its texture, tiling scale and content path (with ".png").
    /// </summary>
    public class TerrainMaterial
    {
        public Texture2D Texture { get; set; }
        public float Scale { get; set; } = 10f;
        public string TexturePath { get; set; } = string.Empty;
    }

    /// <summary>
    /// The terrain's drawing state: the camera matrices and whether the sculpting cursor is shown.
    /// </summary>
    public class TerrainEffect
    {
        public bool DrawCursor { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
    }
}
