using System.Drawing;

namespace SceneEditor.Properties
{
    /// <summary>
    /// The images of the editor's buttons and menus. The original art is not part of the project, so
    /// each is a blank 16x16 placeholder (a plain grey square, so image-only buttons can be seen).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap add { get { return Placeholder(); } }
        internal static Bitmap bin { get { return Placeholder(); } }
        internal static Bitmap arrow_refresh { get { return Placeholder(); } }
        internal static Bitmap _checked { get { return Placeholder(); } }
        internal static Bitmap delete { get { return Placeholder(); } }
        internal static Bitmap save { get { return Placeholder(); } }
        internal static Bitmap application { get { return Placeholder(); } }
        internal static Bitmap Undo { get { return Placeholder(); } }
        internal static Bitmap Redo { get { return Placeholder(); } }
        internal static Bitmap camera { get { return Placeholder(); } }
        internal static Bitmap View_Selected { get { return Placeholder(); } }
        internal static Bitmap arrow_right { get { return Placeholder(); } }
        internal static Bitmap arrow_out { get { return Placeholder(); } }
        internal static Bitmap Magnet { get { return Placeholder(); } }

        static Bitmap Placeholder()
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Gainsboro);
            }
            return image;
        }
    }
}
