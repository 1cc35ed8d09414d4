// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit): the enums the editor's designers
// use, with only the values they name plus the defaults the other stand-in types need.
using System;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Global palette of a <see cref="KryptonManager"/>; stored only.</summary>
    public enum PaletteModeManager
    {
        Office2010Silver
    }

    /// <summary>Background style of panels and track bars; stored only.</summary>
    public enum PaletteBackStyle
    {
        ButtonNavigatorMini,
        /// <summary>Misspelled exactly as the designer files spell it.</summary>
        PalletteToolBar
    }

    /// <summary>Edges of a border to draw.</summary>
    [Flags]
    public enum PaletteDrawBorders
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8
    }

    /// <summary>Tri-state flag of palette values; Inherit is the default.</summary>
    public enum InheritBool
    {
        Inherit,
        False
    }

    /// <summary>Look of a button spec. Close and the arrows draw a glyph; arrows collapse their header group.</summary>
    public enum PaletteButtonSpecStyle
    {
        Generic,
        Close,
        ArrowUp,
        ArrowDown
    }

    /// <summary>Header of a <see cref="KryptonHeaderGroup"/> a button spec sits in.</summary>
    public enum HeaderLocation
    {
        PrimaryHeader,
        SecondaryHeader
    }

    /// <summary>Enabled state of a button spec; Container follows the control that owns it.</summary>
    public enum ButtonEnabled
    {
        Container,
        True,
        False
    }
}
