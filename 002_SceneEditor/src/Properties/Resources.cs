using System.Drawing;

namespace SceneEditor.Properties
{
    /// <summary>
    /// The images of the editor's buttons and menus. The original art is not part of the project, so
    /// each is a 16x16 placeholder: a grey square with a letter or sign, so image-only buttons can be
    /// seen and told apart.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap add { get { return Placeholder("+"); } }
        internal static Bitmap bin { get { return Placeholder("x"); } }
        internal static Bitmap arrow_refresh { get { return Placeholder("R"); } }
        internal static Bitmap _checked { get { return Placeholder("v"); } }
        internal static Bitmap delete { get { return Placeholder("x"); } }
        internal static Bitmap save { get { return Placeholder("S"); } }
        internal static Bitmap application { get { return Placeholder("A"); } }
        internal static Bitmap Undo { get { return Placeholder("<"); } }
        internal static Bitmap Redo { get { return Placeholder(">"); } }
        internal static Bitmap camera { get { return Placeholder("C"); } }
        internal static Bitmap View_Selected { get { return Placeholder("V"); } }
        internal static Bitmap arrow_right { get { return Placeholder("T"); } }
        internal static Bitmap arrow_out { get { return Placeholder("O"); } }
        internal static Bitmap Magnet { get { return Placeholder("G"); } }

        static Bitmap Placeholder(string mark)
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold))
            {
                g.Clear(Color.Gainsboro);
                g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
                StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(mark, font, Brushes.Black, new RectangleF(0, 0, 16, 16), centre);
            }
            return image;
        }
    }
}
