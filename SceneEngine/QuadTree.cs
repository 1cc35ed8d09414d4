/*
 * Keeps per-level height bounds over the terrain grid and uses them to answer ray hits. Invalidate
 * only records changed sample ranges, merged into one dirty rectangle. The next Intersects call
 * first runs Refresh: it rebuilds the level arrays if the map's Size changed, recomputes the dirty
 * level-0 cells from the heights and carries them upward, then walks down from the single top box.
 * Scene uses the result to pick points and to set objects on the ground.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SceneEngine
{
    /// <summary>
    /// Ray picking on a HeightMap. Level 0 holds the lowest and highest height of each cell, each higher level
    /// those of 2 x 2 blocks of the level below; a ray descends only into the boxes it enters. The boxes over
    /// changed heights are refreshed before the next test.
    /// </summary>
    public class QuadTree
    {
        readonly HeightMap map;
        /// <summary>
        /// For each level, row-major arrays of widths[level] x widths[level] lowest and highest
        /// heights; index 0 is the finest level, one entry per cell between four samples.
        /// </summary>
        readonly List<float[]> mins = new List<float[]>(), maxs = new List<float[]>();
        readonly List<int> widths = new List<int>();
        /// <summary>
        /// The Size the arrays were built for; -1 forces a build on the first Refresh.
        /// </summary>
        int builtSize = -1;
        /// <summary>
        /// Dirty rectangle in sample coordinates. The starting values mark everything dirty; a
        /// refresh empties it by putting the lows above the highs.
        /// </summary>
        int dirtyX0, dirtyZ0, dirtyX1 = int.MaxValue, dirtyZ1 = int.MaxValue;

        public QuadTree(HeightMap map)
        {
            this.map = map;
        }

        /// <summary>Marks all bounds out of date; the next Intersects refreshes them.</summary>
        internal void Invalidate()
        {
            Invalidate(0, 0, int.MaxValue, int.MaxValue);
        }

        /// <summary>Marks the bounds touching the samples x0..x1, z0..z1 out of date.</summary>
        internal void Invalidate(int x0, int z0, int x1, int z1)
        {
            // Widens the rectangle to cover both the old and the new range, so calls made before a
            // test merge into one box that may also span unchanged samples between them.
            dirtyX0 = Math.Min(dirtyX0, x0);
            dirtyZ0 = Math.Min(dirtyZ0, z0);
            dirtyX1 = Math.Max(dirtyX1, x1);
            dirtyZ1 = Math.Max(dirtyZ1, z1);
        }

        /// <summary>
        /// Returns the distance along the ray to the nearest terrain triangle it hits, and that triangle, or null.
        /// </summary>
        public float? Intersects(ref Ray ray, ref Triangle triangle)
        {
            Refresh();
            // A map with Size 1 or less has no cells and so no levels.
            if (widths.Count == 0)
            {
                return null;
            }
            float? best = null;
            // The top level always has width 1, so box (0, 0) covers the whole terrain.
            Visit(widths.Count - 1, 0, 0, ref ray, ref triangle, ref best);
            return best;
        }

        void Refresh()
        {
            int size = map.Size, cells = size - 1;
            if (size != builtSize)
            {
                builtSize = size;
                mins.Clear();
                maxs.Clear();
                widths.Clear();
                // Each level halves the width, rounding up, until width 1 is added: 128 cells give
                // 128, 64, 32, 16, 8, 4, 2, 1, and 5 cells give 5, 3, 2, 1.
                for (int w = cells; w > 0; w = w == 1 ? 0 : (w + 1) / 2)
                {
                    mins.Add(new float[w * w]);
                    maxs.Add(new float[w * w]);
                    widths.Add(w);
                }
                // New arrays hold zeros, so the whole map must be recomputed.
                Invalidate();
            }
            if (dirtyX0 > dirtyX1 || cells < 1)
            {
                return;
            }
            // A sample touches the cells on both sides of it.
            int ax = Math.Max(0, dirtyX0 - 1), az = Math.Max(0, dirtyZ0 - 1), bx = Math.Min(cells - 1, dirtyX1), bz = Math.Min(cells - 1, dirtyZ1);
            // The range now lives in ax..bz, so the rectangle is cleared here. Example: if only
            // sample x = 5 changed, cells 4 and 5 are redone.
            dirtyX0 = dirtyZ0 = int.MaxValue;
            dirtyX1 = dirtyZ1 = int.MinValue;
            float[] h = map.Heights, lo = mins[0], hi = maxs[0];
            for (int z = az; z <= bz; z++)
            {
                for (int x = ax; x <= bx; x++)
                {
                    int i = z * size + x;
                    // Cell (x, z) spans samples x..x+1 and z..z+1. Height rows are size wide and
                    // bound rows are cells wide, so h[i + size] is the matching sample in the next
                    // row.
                    lo[z * cells + x] = Math.Min(Math.Min(h[i], h[i + 1]), Math.Min(h[i + size], h[i + size + 1]));
                    hi[z * cells + x] = Math.Max(Math.Max(h[i], h[i + 1]), Math.Max(h[i + size], h[i + size + 1]));
                }
            }
            for (int level = 1; level < widths.Count; level++)
            {
                int w = widths[level], below = widths[level - 1];
                float[] blo = mins[level - 1], bhi = maxs[level - 1];
                // Cell c of the level below lies in parent box c / 2, so halving the range gives
                // the parents to redo: cells 4..5 become box 2 at level 1 and box 1 at level 2.
                ax >>= 1;
                az >>= 1;
                bx >>= 1;
                bz >>= 1;
                for (int z = az; z <= bz; z++)
                {
                    for (int x = ax; x <= bx; x++)
                    {
                        float a = float.MaxValue, b = float.MinValue;
                        // The Math.Min bound drops children past an odd-width edge: box 2 of a
                        // width-3 level over a width-5 level has only child 4.
                        for (int cz = 2 * z; cz < Math.Min(2 * z + 2, below); cz++)
                        {
                            for (int cx = 2 * x; cx < Math.Min(2 * x + 2, below); cx++)
                            {
                                a = Math.Min(a, blo[cz * below + cx]);
                                b = Math.Max(b, bhi[cz * below + cx]);
                            }
                        }
                        mins[level][z * w + x] = a;
                        maxs[level][z * w + x] = b;
                    }
                }
            }
        }

        void Visit(int level, int bx, int bz, ref Ray ray, ref Triangle triangle, ref float? best)
        {
            // span is the number of level-0 cells along each side of a box at this level.
            int width = widths[level], span = 1 << level, cells = map.Size - 1;
            float cs = map.CellSize;
            Vector3 min = new Vector3(bx * span * cs, mins[level][bz * width + bx], bz * span * cs);
            // Clamped to the last cell, because rounded-up widths let edge boxes reach past the
            // map.
            Vector3 max = new Vector3(Math.Min((bx + 1) * span, cells) * cs, maxs[level][bz * width + bx], Math.Min((bz + 1) * span, cells) * cs);
            float? entry = ray.Intersects(new BoundingBox(min, max));
            // Skips boxes the ray misses or enters beyond the nearest hit so far; a box entered at
            // exactly that distance is still searched.
            if (entry == null || (best != null && entry.Value > best.Value))
            {
                return;
            }
            if (level == 0)
            {
                // Splits the cell into two triangles along the diagonal from (x+1, z) to (x, z+1).
                Vector3 v00 = Vertex(bx, bz), v10 = Vertex(bx + 1, bz), v01 = Vertex(bx, bz + 1), v11 = Vertex(bx + 1, bz + 1);
                Test(ref ray, v00, v10, v01, ref triangle, ref best);
                Test(ref ray, v10, v11, v01, ref triangle, ref best);
                return;
            }
            int below = widths[level - 1];
            for (int z = 2 * bz; z < Math.Min(2 * bz + 2, below); z++)
            {
                for (int x = 2 * bx; x < Math.Min(2 * bx + 2, below); x++)
                {
                    Visit(level - 1, x, z, ref ray, ref triangle, ref best);
                }
            }
        }

        Vector3 Vertex(int x, int z)
        {
            // The grid starts at the origin: sample (x, z) lies at x and z times CellSize.
            return new Vector3(x * map.CellSize, map.Heights[z * map.Size + x], z * map.CellSize);
        }

        static void Test(ref Ray ray, Vector3 a, Vector3 b, Vector3 c, ref Triangle triangle, ref float? best)
        {
            float? t = Scene.Intersects(ray, a, b, c);
            // Only a strictly nearer hit replaces best, so on a tie the triangle tested first is
            // kept; triangle is written only when best changes.
            if (t == null || (best != null && t.Value >= best.Value))
            {
                return;
            }
            best = t;
            triangle.V0 = a;
            triangle.V1 = b;
            triangle.V2 = c;
        }
    }
}
