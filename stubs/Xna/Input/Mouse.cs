// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Input): the mouse. GetState reads the real cursor and
// buttons from Windows Forms, relative to the client area of the control whose handle is WindowHandle.
using System;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>Reads the mouse.</summary>
    public static class Mouse
    {
        /// <summary>The window that positions are relative to; IntPtr.Zero for screen coordinates.</summary>
        public static IntPtr WindowHandle { get; set; }

        public static MouseState GetState()
        {
            System.Drawing.Point position = Control.MousePosition;
            Control window = WindowHandle == IntPtr.Zero ? null : Control.FromHandle(WindowHandle);
            if (window != null)
                position = window.PointToClient(position);
            MouseButtons buttons = Control.MouseButtons;
            return new MouseState(position.X, position.Y, State(buttons, MouseButtons.Left),
                                  State(buttons, MouseButtons.Middle), State(buttons, MouseButtons.Right));
        }

        private static ButtonState State(MouseButtons buttons, MouseButtons button)
        {
            return (buttons & button) != 0 ? ButtonState.Pressed : ButtonState.Released;
        }
    }

    /// <summary>The mouse at one moment; default(MouseState) has every button released.</summary>
    public struct MouseState
    {
        internal MouseState(int x, int y, ButtonState leftButton, ButtonState middleButton, ButtonState rightButton)
            : this()
        {
            X = x;
            Y = y;
            LeftButton = leftButton;
            MiddleButton = middleButton;
            RightButton = rightButton;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public ButtonState LeftButton { get; private set; }
        public ButtonState MiddleButton { get; private set; }
        public ButtonState RightButton { get; private set; }
    }

    public enum ButtonState
    {
        Released = 0,
        Pressed = 1
    }
}
