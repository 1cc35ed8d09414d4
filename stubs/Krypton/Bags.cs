// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit): the nested property bags the
// designers set (StateCommon..., Values...). Styling values are stored only; the Values of labels and
// buttons are the control's own Text and Image.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Border edges to draw (stored only).</summary>
    public class PaletteBorder
    {
        public PaletteDrawBorders DrawBorders { get; set; } = PaletteDrawBorders.Top | PaletteDrawBorders.Bottom | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
    }

    /// <summary>Font of short text; a header group uses it for its primary heading.</summary>
    public class PaletteShortText
    {
        public Font Font { get; set; }
    }

    /// <summary>Background drawing flag (stored only).</summary>
    public class PaletteBack
    {
        public InheritBool Draw { get; set; }
    }

    /// <summary>Content of a header or button: its short text.</summary>
    public class PaletteContent
    {
        public PaletteShortText ShortText { get; } = new PaletteShortText();
    }

    /// <summary>State of a header: border and content.</summary>
    public class PaletteHeader
    {
        public PaletteBorder Border { get; } = new PaletteBorder();
        public PaletteContent Content { get; } = new PaletteContent();
    }

    /// <summary>Common state of a header group: its border and primary header.</summary>
    public class PaletteHeaderGroup
    {
        public PaletteBorder Border { get; } = new PaletteBorder();
        public PaletteHeader HeaderPrimary { get; } = new PaletteHeader();
    }

    /// <summary>Common state of a button: background and content.</summary>
    public class PaletteButton
    {
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteContent Content { get; } = new PaletteContent();
    }

    /// <summary>Common state of a label: its short text (no Content level).</summary>
    public class PaletteLabel
    {
        public PaletteShortText ShortText { get; } = new PaletteShortText();
    }

    /// <summary>Common state of a list box: its border.</summary>
    public class PaletteListBox
    {
        public PaletteBorder Border { get; } = new PaletteBorder();
    }

    /// <summary>Texts and image of a header.</summary>
    public class HeaderValues
    {
        public string Heading { get; set; } = "";
        public string Description { get; set; } = "";
        public Image Image { get; set; }
    }

    /// <summary>Text and image of a button: the control's own Text and Image.</summary>
    public class ButtonValues
    {
        readonly ButtonBase owner;

        internal ButtonValues(ButtonBase owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public Image Image
        {
            get { return owner.Image; }
            set { owner.Image = value; }
        }
    }

    /// <summary>Text of a label (the control's own Text) and its extra text (stored only).</summary>
    public class LabelValues
    {
        readonly Label owner;

        internal LabelValues(Label owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public string ExtraText { get; set; }
    }
}
