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
            return new MouseState(position.X, position.Y, Keyboard.ScrollWheelValue,
                                  State(buttons, MouseButtons.Left), State(buttons, MouseButtons.Middle),
                                  State(buttons, MouseButtons.Right), State(buttons, MouseButtons.XButton1),
                                  State(buttons, MouseButtons.XButton2));
        }

        private static ButtonState State(MouseButtons buttons, MouseButtons button)
        {
            return (buttons & button) != 0 ? ButtonState.Pressed : ButtonState.Released;
        }
    }

    /// <summary>The mouse at one moment; default(MouseState) has every button released.</summary>
    public struct MouseState
    {
        public MouseState(int x, int y, int scrollWheel, ButtonState leftButton, ButtonState middleButton,
                          ButtonState rightButton, ButtonState xButton1, ButtonState xButton2)
            : this()
        {
            X = x;
            Y = y;
            ScrollWheelValue = scrollWheel;
            LeftButton = leftButton;
            MiddleButton = middleButton;
            RightButton = rightButton;
            XButton1 = xButton1;
            XButton2 = xButton2;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        /// <summary>The wheel's total movement since the program started (120 per notch).</summary>
        public int ScrollWheelValue { get; private set; }
        public ButtonState LeftButton { get; private set; }
        public ButtonState MiddleButton { get; private set; }
        public ButtonState RightButton { get; private set; }
        public ButtonState XButton1 { get; private set; }
        public ButtonState XButton2 { get; private set; }
    }

    public enum ButtonState
    {
        Released = 0,
        Pressed = 1
    }
}
