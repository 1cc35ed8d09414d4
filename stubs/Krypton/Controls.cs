// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit): thin subclasses of the Windows Forms
// controls the editor's designers create. Styling members are stored only; Values.Text/Values.Image are the
// control's Text/Image; the casts to ISupportInitialize the designers make succeed.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>A plain form.</summary>
    public class KryptonForm : Form
    {
    }

    /// <summary>Global palette settings; stored only.</summary>
    public class KryptonManager : Component
    {
        public KryptonManager(IContainer container)
        {
            container.Add(this);
        }

        public bool GlobalAllowFormChrome { get; set; }
        public PaletteModeManager GlobalPaletteMode { get; set; }
    }

    /// <summary>A panel.</summary>
    public class KryptonPanel : Panel, ISupportInitialize
    {
        public PaletteBackStyle PanelBackStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The content panel of a <see cref="KryptonHeaderGroup"/>.</summary>
    public class KryptonGroupPanel : KryptonPanel
    {
    }

    /// <summary>A header strip (the designers configure some but never show them).</summary>
    public class KryptonHeader : Panel
    {
        public KryptonHeader()
        {
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecAny>(this);
        }

        public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs { get; }
        public HeaderValues Values { get; } = new HeaderValues();
        public PaletteHeader StateNormal { get; } = new PaletteHeader();
    }

    /// <summary>A label; sizes itself to its text by default.</summary>
    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new LabelValues(this);
        }

        public LabelValues Values { get; }
        public PaletteLabel StateCommon { get; } = new PaletteLabel();
    }

    /// <summary>A push button.</summary>
    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ButtonValues(this);
        }

        public ButtonValues Values { get; }
        public PaletteButton StateCommon { get; } = new PaletteButton();
    }

    /// <summary>A check box drawn as a toggle button; a <see cref="KryptonCheckSet"/> groups them.</summary>
    public class KryptonCheckButton : CheckBox
    {
        public KryptonCheckButton()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            Values = new ButtonValues(this);
        }

        public ButtonValues Values { get; }
    }

    /// <summary>
    /// Keeps exactly one of its check buttons checked: checking one unchecks the others, and the checked
    /// one stays checked when clicked again.
    /// </summary>
    public class KryptonCheckSet : Component, ISupportInitialize
    {
        KryptonCheckButton checkedButton;

        public KryptonCheckSet(IContainer container)
        {
            container.Add(this);
            CheckButtons = new CheckButtonCollection(this);
        }

        public CheckButtonCollection CheckButtons { get; }

        /// <summary>The checked button; setting it checks it and unchecks the others.</summary>
        public KryptonCheckButton CheckedButton
        {
            get { return checkedButton; }
            set
            {
                checkedButton = value;
                foreach (KryptonCheckButton button in CheckButtons)
                {
                    button.Checked = button == value;
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        internal void ButtonCheckedChanged(object sender, System.EventArgs e)
        {
            KryptonCheckButton button = (KryptonCheckButton)sender;
            if (button.Checked)
            {
                if (button != checkedButton)
                {
                    CheckedButton = button;
                }
            }
            else if (button == checkedButton)
            {
                button.Checked = true;
            }
        }
    }

    /// <summary>The buttons of a <see cref="KryptonCheckSet"/>; a button added checked becomes the checked one.</summary>
    public class CheckButtonCollection : System.Collections.ObjectModel.Collection<KryptonCheckButton>
    {
        readonly KryptonCheckSet owner;

        internal CheckButtonCollection(KryptonCheckSet owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, KryptonCheckButton item)
        {
            base.InsertItem(index, item);
            item.CheckedChanged += owner.ButtonCheckedChanged;
            if (item.Checked)
            {
                owner.CheckedButton = item;
            }
        }
    }

    /// <summary>A combo box.</summary>
    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A list box; items are usually <see cref="KryptonListItem"/>s, shown and sorted by their text.</summary>
    public class KryptonListBox : ListBox
    {
        public PaletteListBox StateCommon { get; } = new PaletteListBox();
    }

    /// <summary>A list box item: its text (returned by ToString) and a Tag.</summary>
    public class KryptonListItem
    {
        readonly string text;

        public KryptonListItem(string shortText)
        {
            text = shortText;
        }

        public object Tag { get; set; }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>A numeric up-down box.</summary>
    public class KryptonNumericUpDown : NumericUpDown
    {
    }

    /// <summary>A track bar that keeps the height it is given.</summary>
    public class KryptonTrackBar : TrackBar
    {
        public KryptonTrackBar()
        {
            AutoSize = false;
        }

        public PaletteBackStyle BackStyle { get; set; }
        public bool DrawBackground { get; set; }
    }

    /// <summary>A one-pixel separator line; its Text is not painted.</summary>
    public class KryptonBorderEdge : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.ControlDark);
        }
    }
}
