// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit): the header group and its button specs.
// A header group shows a primary header on top and a secondary header at the bottom, each with its heading
// and the button specs placed there; an arrow spec collapses the group to its primary header.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A button shown in a header. Click (also through PerformClick) fires only while the spec is enabled:
    /// Enabled True, or Container while the owning control is enabled.
    /// </summary>
    public class ButtonSpecAny : Component
    {
        Image image;
        string text;
        PaletteButtonSpecStyle type;
        ButtonEnabled enabled;

        /// <summary>The control whose ButtonSpecs hold this spec.</summary>
        internal Control Owner;

        /// <summary>The button that shows the spec in a header group.</summary>
        internal Button View;

        public event EventHandler Click;

        public string UniqueName { get; set; }
        public string ToolTipBody { get; set; }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public PaletteButtonSpecStyle Type
        {
            get { return type; }
            set { type = value; Changed(); }
        }

        public ButtonEnabled Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        bool IsEnabled
        {
            get { return enabled == ButtonEnabled.True || (enabled == ButtonEnabled.Container && (Owner == null || Owner.Enabled)); }
        }

        /// <summary>Raises Click if the spec is enabled; an arrow spec first toggles its group's Collapsed.</summary>
        public void PerformClick()
        {
            if (!IsEnabled)
            {
                return;
            }
            KryptonHeaderGroup group = Owner as KryptonHeaderGroup;
            if (group != null && (type == PaletteButtonSpecStyle.ArrowUp || type == PaletteButtonSpecStyle.ArrowDown))
            {
                group.Collapsed = !group.Collapsed;
            }
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal void Changed()
        {
            (Owner as KryptonHeaderGroup)?.UpdateSpecs();
        }
    }

    /// <summary>A button spec of a header group, placed in the header HeaderLocation names.</summary>
    public class ButtonSpecHeaderGroup : ButtonSpecAny
    {
        HeaderLocation location;

        public HeaderLocation HeaderLocation
        {
            get { return location; }
            set { location = value; Changed(); }
        }
    }

    /// <summary>The button specs of a header or header group.</summary>
    public class ButtonSpecCollection<T> : Collection<T> where T : ButtonSpecAny
    {
        readonly Control owner;

        internal ButtonSpecCollection(Control owner)
        {
            this.owner = owner;
        }

        public void AddRange(T[] specs)
        {
            foreach (T spec in specs)
            {
                Add(spec);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            item.Changed();
        }
    }

    /// <summary>
    /// A panel with a primary header (top) and a secondary header (bottom) around its content Panel. While
    /// Collapsed, the content and the secondary header are hidden and the preferred height is the primary
    /// header's.
    /// </summary>
    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        readonly HeaderBar primary;
        readonly HeaderBar secondary;
        bool secondaryVisible = true;
        bool collapsed;

        public KryptonHeaderGroup()
        {
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecHeaderGroup>(this);
            Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            primary = new HeaderBar(ValuesPrimary, () => StateCommon.HeaderPrimary.Content.ShortText.Font) { Dock = DockStyle.Top };
            secondary = new HeaderBar(ValuesSecondary, () => null) { Dock = DockStyle.Bottom };
            Controls.Add(Panel);
            Controls.Add(primary);
            Controls.Add(secondary);
        }

        public ButtonSpecCollection<ButtonSpecHeaderGroup> ButtonSpecs { get; }
        public KryptonGroupPanel Panel { get; }
        public PaletteHeaderGroup StateCommon { get; } = new PaletteHeaderGroup();
        public HeaderValues ValuesPrimary { get; } = new HeaderValues();
        public HeaderValues ValuesSecondary { get; } = new HeaderValues();

        public bool HeaderVisibleSecondary
        {
            get { return secondaryVisible; }
            set { secondaryVisible = value; secondary.Visible = value && !collapsed; }
        }

        /// <summary>True while only the primary header shows.</summary>
        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                Panel.Visible = !value;
                secondary.Visible = secondaryVisible && !value;
                UpdateSpecs();
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return collapsed ? new Size(Width, primary.Height) : base.GetPreferredSize(proposedSize);
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Shows each spec as a button in its header, with its image (or glyph), text and enabled state.</summary>
        internal void UpdateSpecs()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateSpecs);
                return;
            }
            foreach (ButtonSpecHeaderGroup spec in ButtonSpecs)
            {
                if (spec.View == null)
                {
                    spec.View = new SpecButton(spec);
                }
                Button view = spec.View;
                view.Parent = spec.HeaderLocation == HeaderLocation.SecondaryHeader ? secondary : primary;
                view.Image = spec.Image ?? Glyph(spec.Type);
                view.Text = spec.Text;
                view.Enabled = spec.Enabled != ButtonEnabled.False;
                int width = (view.Image != null ? view.Image.Width + 8 : 6) + (string.IsNullOrEmpty(spec.Text) ? 0 : TextRenderer.MeasureText(spec.Text, view.Font).Width + 4);
                view.Size = new Size(width, HeaderBar.BarHeight - 4);
            }
            primary.PerformLayout();
            secondary.PerformLayout();
        }

        // Drawn once: the specs share them, and a spec takes its glyph again on every change.
        static readonly Image CloseGlyph = DrawGlyph(PaletteButtonSpecStyle.Close);
        static readonly Image UpGlyph = DrawGlyph(PaletteButtonSpecStyle.ArrowUp);
        static readonly Image DownGlyph = DrawGlyph(PaletteButtonSpecStyle.ArrowDown);

        /// <summary>The glyph of a Close or arrow spec; an arrow points the other way while collapsed.</summary>
        Image Glyph(PaletteButtonSpecStyle type)
        {
            if (type == PaletteButtonSpecStyle.Generic)
            {
                return null;
            }
            if (type == PaletteButtonSpecStyle.Close)
            {
                return CloseGlyph;
            }
            return (type == PaletteButtonSpecStyle.ArrowUp) != collapsed ? UpGlyph : DownGlyph;
        }

        static Image DrawGlyph(PaletteButtonSpecStyle type)
        {
            Bitmap glyph = new Bitmap(12, 12);
            using (Graphics g = Graphics.FromImage(glyph))
            using (Pen pen = new Pen(Color.FromArgb(60, 60, 60), 2))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (type == PaletteButtonSpecStyle.Close)
                {
                    g.DrawLine(pen, 2, 2, 9, 9);
                    g.DrawLine(pen, 9, 2, 2, 9);
                }
                else if (type == PaletteButtonSpecStyle.ArrowUp)
                {
                    g.FillPolygon(pen.Brush, new[] { new Point(1, 8), new Point(11, 8), new Point(6, 3) });
                }
                else
                {
                    g.FillPolygon(pen.Brush, new[] { new Point(1, 4), new Point(11, 4), new Point(6, 9) });
                }
            }
            return glyph;
        }

        /// <summary>A flat button that performs its spec's click.</summary>
        class SpecButton : Button
        {
            public SpecButton(ButtonSpecAny spec)
            {
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 0;
                BackColor = Color.Transparent;
                TextImageRelation = TextImageRelation.ImageBeforeText;
                SetStyle(ControlStyles.Selectable, false);
                Click += (s, e) => spec.PerformClick();
            }
        }

        /// <summary>A header: its heading on the left, its spec buttons right-aligned in spec order.</summary>
        class HeaderBar : Control
        {
            public const int BarHeight = 26;
            readonly HeaderValues values;
            readonly Func<Font> headingFont;

            public HeaderBar(HeaderValues values, Func<Font> headingFont)
            {
                this.values = values;
                this.headingFont = headingFont;
                Height = BarHeight;
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            }

            protected override void OnLayout(LayoutEventArgs e)
            {
                int x = Width - 2;
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    x -= Controls[i].Width;
                    Controls[i].Location = new Point(x, 2);
                    x -= 2;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                using (var back = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, Color.FromArgb(250, 251, 253), Color.FromArgb(218, 224, 232), 90f))
                {
                    e.Graphics.FillRectangle(back, ClientRectangle);
                }
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
                int x = 4;
                if (values.Image != null)
                {
                    e.Graphics.DrawImage(values.Image, x, (Height - values.Image.Height) / 2);
                    x += values.Image.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, values.Heading, headingFont() ?? Font, new Rectangle(x, 0, Width - x, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
