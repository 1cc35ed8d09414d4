// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): textures. A Texture2D really holds its pixels
// (height maps, colour maps and thumbnails are read from them); PNG loading and saving go through
// System.Drawing. The graphics device may be null.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>Base of the texture types.</summary>
    public abstract class Texture : IDisposable
    {
        internal Texture(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public void Dispose()
        {
        }
    }

    /// <summary>A 2D texture of Color pixels, stored row by row.</summary>
    public class Texture2D : Texture
    {
        private readonly Color[] pixels;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
            : base(graphicsDevice)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentOutOfRangeException(width <= 0 ? "width" : "height");
            Width = width;
            Height = height;
            pixels = new Color[width * height];
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        /// <summary>Copies all pixels into data (T must be Color).</summary>
        public void GetData<T>(T[] data) where T : struct
        {
            GetData(data, 0, data.Length);
        }

        public void GetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
            Array.Copy(Pixels<T>(elementCount), 0, data, startIndex, elementCount);
        }

        /// <summary>Replaces the pixels from data (T must be Color).</summary>
        public void SetData<T>(T[] data) where T : struct
        {
            SetData(data, 0, data.Length);
        }

        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
            Array.Copy(data, startIndex, Pixels<T>(elementCount), 0, elementCount);
        }

        private Color[] Pixels<T>(int elementCount)
        {
            if (typeof(T) != typeof(Color))
                throw new NotSupportedException("Texture2D stand-in only holds Color data.");
            if (elementCount > pixels.Length)
                throw new ArgumentException("The data holds more elements than the texture.");
            return pixels;
        }

        /// <summary>Reads an image file (PNG, BMP, JPEG...) into a new texture.</summary>
        public static Texture2D FromStream(GraphicsDevice graphicsDevice, Stream stream)
        {
            using (var bitmap = new Bitmap(stream))
            {
                var texture = new Texture2D(graphicsDevice, bitmap.Width, bitmap.Height);
                int[] argb = new int[texture.pixels.Length];
                BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                                  ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < bitmap.Height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, argb, y * bitmap.Width, bitmap.Width);
                bitmap.UnlockBits(data);
                for (int i = 0; i < argb.Length; i++)
                {
                    int c = argb[i];
                    texture.pixels[i] = new Color((c >> 16) & 255, (c >> 8) & 255, c & 255, (c >> 24) & 255);
                }
                return texture;
            }
        }

        /// <summary>Writes the texture as a PNG image, scaled to width x height.</summary>
        public void SaveAsPng(Stream stream, int width, int height)
        {
            int[] argb = new int[pixels.Length];
            for (int i = 0; i < argb.Length; i++)
                argb[i] = (pixels[i].A << 24) | (pixels[i].R << 16) | (pixels[i].G << 8) | pixels[i].B;
            using (var bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
            {
                BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height),
                                                  ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < Height; y++)
                    Marshal.Copy(argb, y * Width, data.Scan0 + y * data.Stride, Width);
                bitmap.UnlockBits(data);
                if (width == Width && height == Height)
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return;
                }
                using (var scaled = new Bitmap(bitmap, width, height))
                    scaled.Save(stream, ImageFormat.Png);
            }
        }
    }
}
