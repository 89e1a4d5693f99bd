// Stand-in for the DevExpress WinForms suite: the forms, buttons, labels, panels and editors of
// DevExpress.XtraEditors (with its Controls and Repository namespaces), each built over the
// WinForms control that does the same work.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum HighlightStyle
    {
        Default,
        Standard,
        Skinned
    }

    public enum DropDownArrowStyle
    {
        Default,
        SplitButton,
        Show,
        Hide
    }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    /// <summary>
    /// Shows the plain WinForms message box, where DevExpress shows its own skinned one.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// One tooltip component serves every control's ToolTip text.
    /// </summary>
    internal static class ToolTips
    {
        private static ToolTip toolTip;

        internal static string Get(Control control) => toolTip?.GetToolTip(control) ?? string.Empty;

        internal static void Set(Control control, string text)
        {
            if (toolTip == null)
                toolTip = new ToolTip();
            toolTip.SetToolTip(control, text);
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new ImageOptions(image =>
            {
                Image = image;
                ImageAlign = ContentAlignment.MiddleLeft;
                TextImageRelation = TextImageRelation.ImageBeforeText;
            });
        }

        public ImageOptions ImageOptions { get; }

        public string ToolTip
        {
            get => ToolTips.Get(this);
            set => ToolTips.Set(this, value);
        }
    }

    /// <summary>
    /// A button that opens its popup menu below itself when clicked.
    /// </summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public BarManager MenuManager { get; set; }

        /// <summary>
        /// DropDownArrowStyle is stored but never read: every click on the button opens the menu,
        /// whereas DevExpress, unless the button is set to act as a drop-down, raises only Click
        /// for the main part and opens the menu from the arrow.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.ShowPopup(PointToScreen(new Point(0, Height)));
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    public class HyperlinkLabelControl : LinkLabel
    {
        public HyperlinkLabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public DefaultBoolean AllowHtmlTextInToolTip { get; set; } = DefaultBoolean.Default;
        public AppearanceObject Appearance { get; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;
        private Image contentImage;
        private ContentAlignment contentImageAlignment = ContentAlignment.MiddleCenter;

        public PanelControl()
        {
            Appearance = new AppearanceObject(this);
            BorderStyle = BorderStyles.Default;
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value.ToWinForms();
            }
        }

        public Image ContentImage
        {
            get => contentImage;
            set
            {
                contentImage = value;
                Invalidate();
            }
        }

        public ContentAlignment ContentImageAlignment
        {
            get => contentImageAlignment;
            set
            {
                contentImageAlignment = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (contentImage == null)
                return;
            // ContentAlignment values: 0x111 are the left column, 0x222 the centre one; below
            // 0x10 is the top row, below 0x100 the middle one.
            int a = (int)contentImageAlignment;
            int x = (a & 0x111) != 0 ? 0 : (a & 0x222) != 0 ? (Width - contentImage.Width) / 2 : Width - contentImage.Width;
            int y = a < 0x10 ? 0 : a < 0x100 ? (Height - contentImage.Height) / 2 : Height - contentImage.Height;
            e.Graphics.DrawImage(contentImage, x, y, contentImage.Width, contentImage.Height);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }

        /// <summary>
        /// The value is always the text as a string: setting 5 reads back as "5" and setting null
        /// as an empty string, while a DevExpress TextEdit keeps the object it was given.
        /// </summary>
        public object EditValue
        {
            get => Text;
            set => Text = Convert.ToString(value);
        }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        /// <summary>
        /// The chosen item, or the typed text when no item is chosen.
        /// </summary>
        public object EditValue
        {
            get => base.SelectedIndex >= 0 ? SelectedItem : Text;
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0)
                    base.SelectedIndex = index;
                else
                    Text = Convert.ToString(value);
            }
        }

        /// <summary>
        /// As with the edit value: text that matches an item counts as that item, even when it
        /// was set before the items were added.
        /// </summary>
        public new int SelectedIndex
        {
            get => base.SelectedIndex >= 0 ? base.SelectedIndex : Items.IndexOf(Text);
            set
            {
                // The chosen item moves down when an item is inserted before it, so choosing the
                // index that another item now holds is a change.
                if (value >= 0 && value == base.SelectedIndex && !Equals(Items[value], chosen))
                    OnSelectedIndexChanged(EventArgs.Empty);
                else
                    base.SelectedIndex = value;
            }
        }

        private object chosen;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            chosen = SelectedItem;
            base.OnSelectedIndexChanged(e);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get => Checked;
            set => Checked = Convert.ToBoolean(value);
        }
    }

    public class HyperLinkEdit : LinkLabel
    {
        public HyperLinkEdit()
        {
            AutoSize = true;
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }

        public object EditValue
        {
            get => Text;
            set => Text = Convert.ToString(value);
        }

        public string ToolTip
        {
            get => ToolTips.Get(this);
            set => ToolTips.Set(this, value);
        }
    }

    /// <summary>
    /// A column of radio buttons, one for each item, spread over the control's height.
    /// </summary>
    public class RadioGroup : Panel
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();

        public RadioGroup()
        {
            Properties = new RepositoryItemRadioGroup(this);
        }

        public RepositoryItemRadioGroup Properties { get; }

        public int SelectedIndex
        {
            get => buttons.FindIndex(b => b.Checked);
            set
            {
                for (int i = 0; i < buttons.Count; i++)
                    buttons[i].Checked = i == value;
            }
        }

        /// <summary>
        /// Each item's Value is dropped: only its description, enabled state and tag reach the
        /// button, and the group has no EditValue, where DevExpress gives the chosen item's Value
        /// as the group's edit value.
        /// </summary>
        internal void AddItems(RadioGroupItem[] items)
        {
            foreach (var item in items)
            {
                var button = new RadioButton { Text = item.Description, Enabled = item.Enabled, Tag = item.Tag, AutoSize = true };
                buttons.Add(button);
                Controls.Add(button);
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            for (int i = 0; i < buttons.Count; i++)
            {
                int rowHeight = Height / buttons.Count;
                buttons[i].Location = new Point(4, i * rowHeight + (rowHeight - buttons[i].Height) / 2);
            }
        }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit(this);
        }

        public RepositoryItemPictureEdit Properties { get; }

        /// <summary>
        /// The picture, given as an image or as the bytes of an image file.
        /// </summary>
        public object EditValue
        {
            get => Image;
            set => Image = value is byte[] bytes ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
        }

        public string ToolTip
        {
            get => ToolTips.Get(this);
            set => ToolTips.Set(this, value);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            // The range is limited to that of int, where a DevExpress SpinEdit with its default
            // limits of 0 and 0 puts no limit on the value.
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            Properties = new RepositoryItemSpinEdit(this);
        }

        public RepositoryItemSpinEdit Properties { get; }

        public object EditValue
        {
            get => Value;
            set => Value = Convert.ToDecimal(value);
        }

        /// <summary>
        /// A number given as text becomes the value at once, shown with all its decimal places
        /// (Mono's NumericUpDown would keep the old value and write it over the text).
        /// </summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                if (settingText || !decimal.TryParse(value, out var number))
                    return;
                settingText = true;
                DecimalPlaces = Math.Max(DecimalPlaces, (decimal.GetBits(number)[3] >> 16) & 0xFF);
                Value = Math.Min(Math.Max(number, Minimum), Maximum);
                settingText = false;
            }
        }

        private bool settingText;
    }

    /// <summary>
    /// A horizontal line across the middle of the control, inside its padding.
    /// </summary>
    public class SeparatorControl : Control, ISupportInitialize
    {
        public SeparatorControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, Padding.Left, y, Width - Padding.Right - 1, y);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    public enum TextEditStyles
    {
        Standard,
        HideTextEditor,
        DisableTextEditor
    }

    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Ellipsis,
        Combo,
        SpinUp,
        SpinDown
    }

    public enum CameraMenuItemVisibility
    {
        Auto,
        Always,
        Never
    }

    internal static class BorderStylesExtension
    {
        internal static BorderStyle ToWinForms(this BorderStyles style)
        {
            switch (style)
            {
                case BorderStyles.NoBorder:
                    return BorderStyle.None;
                case BorderStyles.Style3D:
                    return BorderStyle.Fixed3D;
                default:
                    return BorderStyle.FixedSingle;
            }
        }
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description, bool enabled, object tag)
        {
            Value = value;
            Description = description;
            Enabled = enabled;
            Tag = tag;
        }

        public object Value { get; }
        public string Description { get; }
        public bool Enabled { get; }
        public object Tag { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// An editor's settings; they are applied to the editor that owns them.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        private BorderStyles borderStyle;

        public RepositoryItem(Control owner)
        {
            Owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        protected Control Owner { get; }
        public AppearanceObject Appearance { get; }

        /// <summary>
        /// Only text boxes, picture boxes, labels and panels take the border; on a combo box, check
        /// box or spin edit the value is kept but the control keeps its own border, unlike
        /// DevExpress, which applies it to the editor.
        /// </summary>
        public BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                var style = value.ToWinForms();
                switch (Owner)
                {
                    case TextBoxBase box:
                        box.BorderStyle = style;
                        break;
                    case PictureBox picture:
                        picture.BorderStyle = style;
                        break;
                    case Label label:
                        label.BorderStyle = style;
                        break;
                    case Panel panel:
                        panel.BorderStyle = style;
                        break;
                }
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing here: each setting takes effect at once, where
        /// DevExpress holds changes until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public RepositoryItemButtonEdit(Control owner) : base(owner)
        {
        }

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox combo;
        private TextEditStyles textEditStyle;

        public RepositoryItemComboBox(ComboBox owner) : base(owner)
        {
            combo = owner;
        }

        /// <summary>
        /// This appearance has no owner, so its colours and font never reach the drop-down list,
        /// and HighlightedItemStyle is only kept.
        /// </summary>
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public HighlightStyle HighlightedItemStyle { get; set; }
        public ComboBox.ObjectCollection Items => combo.Items;

        public int DropDownRows
        {
            get => combo.MaxDropDownItems;
            set => combo.MaxDropDownItems = value;
        }

        /// <summary>
        /// With the text editor disabled, only the items can be chosen; text already set that
        /// matches an item stays chosen.
        /// </summary>
        public TextEditStyles TextEditStyle
        {
            get => textEditStyle;
            set
            {
                textEditStyle = value;
                var text = combo.Text;
                combo.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                if (combo.SelectedIndex < 0)
                    combo.SelectedIndex = combo.Items.IndexOf(text);
            }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private readonly NumericUpDown spin;

        public RepositoryItemSpinEdit(NumericUpDown owner) : base(owner)
        {
            spin = owner;
        }

        /// <summary>
        /// A fractional step also shows as many decimal places as it has.
        /// </summary>
        public decimal Increment
        {
            get => spin.Increment;
            set
            {
                spin.Increment = value;
                spin.DecimalPlaces = Math.Max(spin.DecimalPlaces, (decimal.GetBits(value)[3] >> 16) & 0xFF);
            }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public RepositoryItemCheckEdit(CheckBox owner) : base(owner)
        {
        }

        public string Caption
        {
            get => Owner.Text;
            set => Owner.Text = value;
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup(RadioGroup owner) : base(owner)
        {
            Items = new RadioGroupItemCollection(owner);
        }

        public RadioGroupItemCollection Items { get; }
    }

    public class RadioGroupItemCollection
    {
        private readonly RadioGroup owner;

        internal RadioGroupItemCollection(RadioGroup owner)
        {
            this.owner = owner;
        }

        public void AddRange(RadioGroupItem[] items) => owner.AddItems(items);
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public RepositoryItemPictureEdit(PictureBox owner) : base(owner)
        {
        }

        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
    }
}
