// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Color, 8 bits per channel packed as R, G, B, A
// from the low byte up (the byte order of a texture's pixels).
using System;
using System.ComponentModel;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>A 32-bit RGBA colour.</summary>
    [Serializable]
    [TypeConverter(typeof(ColorConverter))]
    public struct Color : IEquatable<Color>
    {
        private uint packedValue;

        /// <summary>Channels 0..255, clamped.</summary>
        public Color(int r, int g, int b)
            : this(r, g, b, 255)
        {
        }

        /// <summary>Channels 0..255, clamped.</summary>
        public Color(int r, int g, int b, int a)
        {
            packedValue = 0;
            R = Channel(r);
            G = Channel(g);
            B = Channel(b);
            A = Channel(a);
        }

        private static byte Channel(int value)
        {
            return (byte)(value < 0 ? 0 : (value > 255 ? 255 : value));
        }

        public byte R
        {
            get { return (byte)packedValue; }
            set { packedValue = (packedValue & 0xFFFFFF00u) | value; }
        }

        public byte G
        {
            get { return (byte)(packedValue >> 8); }
            set { packedValue = (packedValue & 0xFFFF00FFu) | ((uint)value << 8); }
        }

        public byte B
        {
            get { return (byte)(packedValue >> 16); }
            set { packedValue = (packedValue & 0xFF00FFFFu) | ((uint)value << 16); }
        }

        public byte A
        {
            get { return (byte)(packedValue >> 24); }
            set { packedValue = (packedValue & 0x00FFFFFFu) | ((uint)value << 24); }
        }

        /// <summary>R, G, B scaled to 0..1.</summary>
        public Vector3 ToVector3()
        {
            return new Vector3(R / 255f, G / 255f, B / 255f);
        }

        public static Color Transparent { get { return new Color(0, 0, 0, 0); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Red { get { return new Color(255, 0, 0); } }
        public static Color Green { get { return new Color(0, 128, 0); } }
        public static Color Blue { get { return new Color(0, 0, 255); } }
        public static Color Gold { get { return new Color(255, 215, 0); } }
        public static Color CornflowerBlue { get { return new Color(100, 149, 237); } }

        public static bool operator ==(Color a, Color b) { return a.packedValue == b.packedValue; }
        public static bool operator !=(Color a, Color b) { return a.packedValue != b.packedValue; }

        public bool Equals(Color other) { return packedValue == other.packedValue; }
        public override bool Equals(object obj) { return obj is Color && this == (Color)obj; }
        public override int GetHashCode() { return packedValue.GetHashCode(); }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{R:{0} G:{1} B:{2} A:{3}}}", R, G, B, A);
        }
    }

    internal class ColorConverter : MemberwiseConverter
    {
        public ColorConverter() : base(typeof(Color), "R", "G", "B", "A") { }
    }
}
