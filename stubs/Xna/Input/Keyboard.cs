// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Input): the keyboard. Keys held in the program's
// windows are tracked by a Windows Forms message filter (key down/up messages); the generic Shift,
// Control and Alt codes are reported as their left or right keys, as XNA does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>Reads the keyboard.</summary>
    public static class Keyboard
    {
        private static readonly InputFilter filter = new InputFilter();
        private static bool installed;

        /// <summary>The keys held down now in the program's windows.</summary>
        public static KeyboardState GetState()
        {
            Install();
            return new KeyboardState(filter.HeldKeys());
        }

        /// <summary>Starts tracking key messages (done by Game.Run and on first use).</summary>
        internal static void Install()
        {
            lock (filter)
            {
                if (installed)
                    return;
                installed = true;
            }
            Application.AddMessageFilter(filter);
        }
    }

    /// <summary>The keys held at one moment.</summary>
    public struct KeyboardState
    {
        private readonly Keys[] pressed;

        internal KeyboardState(Keys[] keys)
        {
            pressed = keys;
        }

        public bool IsKeyDown(Keys key)
        {
            return pressed != null && Array.IndexOf(pressed, key) >= 0;
        }

        public bool IsKeyUp(Keys key)
        {
            return !IsKeyDown(key);
        }

        public Keys[] GetPressedKeys()
        {
            return pressed == null ? new Keys[0] : (Keys[])pressed.Clone();
        }
    }

    /// <summary>Tracks WM_KEYDOWN/UP and WM_SYSKEYDOWN/UP for the whole program.</summary>
    internal sealed class InputFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;
        private readonly HashSet<Keys> held = new HashSet<Keys>();

        /// <summary>The held keys; none while no window of the program is active (key-ups go elsewhere then).</summary>
        public Keys[] HeldKeys()
        {
            bool active = Form.ActiveForm != null;
            lock (held)
            {
                if (!active)
                    held.Clear();
                return held.ToArray();
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            lock (held)
            {
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                    held.Add(Map(m.WParam.ToInt32(), m.LParam.ToInt64()));
                else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                    held.Remove(Map(m.WParam.ToInt32(), m.LParam.ToInt64()));
            }
            return false;
        }

        /// <summary>
        /// Shift, Control and Alt (16, 17, 18) become their left or right key. Windows tells the right
        /// keys by scan code (Shift 0x36; Control 0x1D and Alt 0x38 with the extended-key bit); Mono
        /// under X11 puts the X key code there (right Shift 62, Control 105, Alt 108) and sets the
        /// extended bit unreliably.
        /// </summary>
        internal static Keys Map(int virtualKey, long lParam)
        {
            int scan = (int)(lParam >> 16) & 0xFF;
            bool extended = (lParam & 0x1000000) != 0;
            switch (virtualKey)
            {
                case 16: return scan == 0x36 || scan == 62 ? Keys.RightShift : Keys.LeftShift;
                case 17: return extended && scan == 0x1D || scan == 105 ? Keys.RightControl : Keys.LeftControl;
                case 18: return extended && scan == 0x38 || scan == 108 ? Keys.RightAlt : Keys.LeftAlt;
                default: return (Keys)virtualKey;
            }
        }
    }

    /// <summary>Keyboard keys; the values are the Win32 virtual-key codes.</summary>
    public enum Keys
    {
        None = 0, Back = 8, Tab = 9, Enter = 13, Pause = 19, CapsLock = 20, Escape = 27, Space = 32,
        PageUp = 33, PageDown = 34, End = 35, Home = 36, Left = 37, Up = 38, Right = 39, Down = 40,
        PrintScreen = 44, Insert = 45, Delete = 46,
        D0 = 48, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        A = 65, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftWindows = 91, RightWindows = 92, Apps = 93,
        NumPad0 = 96, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        Multiply = 106, Add = 107, Separator = 108, Subtract = 109, Decimal = 110, Divide = 111,
        F1 = 112, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        NumLock = 144, Scroll = 145,
        LeftShift = 160, RightShift = 161, LeftControl = 162, RightControl = 163, LeftAlt = 164, RightAlt = 165,
        OemSemicolon = 186, OemPlus = 187, OemComma = 188, OemMinus = 189, OemPeriod = 190, OemQuestion = 191,
        OemTilde = 192, OemOpenBrackets = 219, OemPipe = 220, OemCloseBrackets = 221, OemQuotes = 222
    }
}
