// Stand-in for the CustomTabControl of CodeProject's "Painting Your Own Tabs": a TabControl with the
// DisplayStyleProvider bag the editor's designer sets. The provider's values are stored only. The tabs are
// owner-drawn so that side tabs (Alignment Left/Right) show their text, turned, inside GetTabRect.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>A tab control whose look is described by <see cref="DisplayStyleProvider"/>.</summary>
    public class CustomTabControl : TabControl
    {
        public CustomTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public TabStyleProvider DisplayStyleProvider { get; } = new TabStyleProvider();

        /// <summary>Draws the tab's text centred in its rectangle, turned a quarter for side tabs.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            Rectangle bounds = GetTabRect(e.Index);
            SizeF size = e.Graphics.MeasureString(TabPages[e.Index].Text, Font);
            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
            if (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right)
            {
                e.Graphics.RotateTransform(Alignment == TabAlignment.Right ? 90 : -90);
            }
            using (Brush brush = new SolidBrush(TabPages[e.Index].Enabled ? ForeColor : SystemColors.GrayText))
            {
                e.Graphics.DrawString(TabPages[e.Index].Text, Font, brush, -size.Width / 2, -size.Height / 2);
            }
            e.Graphics.Restore(state);
        }
    }

    /// <summary>Colours and geometry of painted tabs (stored only).</summary>
    public class TabStyleProvider
    {
        public Color BorderColor { get; set; }
        public Color BorderColorHot { get; set; }
        public Color BorderColorSelected { get; set; }
        public Color CloserColor { get; set; }
        public Color TextColor { get; set; }
        public Color TextColorDisabled { get; set; }
        public Color TextColorSelected { get; set; }
        public bool FocusTrack { get; set; }
        public bool HotTrack { get; set; }
        public bool ShowTabCloser { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public float Opacity { get; set; }
        public int Overlap { get; set; }
        public System.Drawing.Point Padding { get; set; }
        public int Radius { get; set; }
    }
}
