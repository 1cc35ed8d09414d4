using System.Drawing;

namespace SceneEditor.Properties
{
    /// <summary>
    /// The images of the editor's buttons and menus. The original art is not part of the project,
    /// so each is a blank 16x16 placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap add { get { return Blank(); } }
        internal static Bitmap bin { get { return Blank(); } }
        internal static Bitmap arrow_refresh { get { return Blank(); } }
        internal static Bitmap _checked { get { return Blank(); } }
        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap save { get { return Blank(); } }
        internal static Bitmap application { get { return Blank(); } }
        internal static Bitmap Undo { get { return Blank(); } }
        internal static Bitmap Redo { get { return Blank(); } }
        internal static Bitmap camera { get { return Blank(); } }
        internal static Bitmap View_Selected { get { return Blank(); } }
        internal static Bitmap arrow_right { get { return Blank(); } }
        internal static Bitmap arrow_out { get { return Blank(); } }
        internal static Bitmap Magnet { get { return Blank(); } }

        static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }
    }
}
