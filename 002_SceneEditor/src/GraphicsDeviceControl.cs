using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Microsoft.Xna.Framework;

namespace SceneEditor
{
    /// <summary>
    /// Derived controls draw through the graphics device themselves.
    /// </summary>
    public abstract class GraphicsDeviceControl : Control
    {
        // This gets called when the control needs to draw itself.
        protected override void OnPaint(PaintEventArgs e)
        {

        }

        // Stops WinForms from flickering.
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Skipping base painting outside the designer keeps WinForms from erasing the
            // device-drawn image before each paint.
            if (DesignMode)
            {
                // At design time, just display a rectangle, instead of trying to create Graphics etc
                base.OnPaintBackground(pevent);
            }
        }
    }
}
