// Stand-in for DevExpress.XtraEditors: each editor derives from the plain WinForms control it stands for, so the
// screens open and work under Mono. Only the members DataWriter calls are here.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            Appearance = new AppearanceObject(this);
            AppearanceCaption = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceCaption { get; private set; }
        public bool ShowCaption { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
            AppearanceDisabled = new AppearanceObject();
            AppearanceHovered = new AppearanceObject();
            AppearancePressed = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceHovered { get; private set; }
        public AppearanceObject AppearancePressed { get; private set; }
        public string ToolTip { get; set; }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; }
        }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; private set; }
        public BorderStyles ButtonStyle { get; set; }
        public ImageLocation ImageLocation { get; set; }
    }

    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public object MenuManager { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            (DropDownControl as DevExpress.XtraBars.PopupMenu)?.ShowPopup(PointToScreen(new Point(0, Height)));
        }
    }

    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            Appearance = new AppearanceObject(this);
        }

        public new AppearanceObject Appearance { get; private set; }
        public BorderStyles ButtonStyle { get; set; }
        public ImageLocation ImageLocation { get; set; }
    }

    /// <summary>Text editor: a TextBox whose Properties apply to it; EditValue is its text.</summary>
    public class TextEdit : TextBox
    {
        private RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Attach(this);
        }

        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Text editor with buttons on its right side; a click raises ButtonClick and ButtonPressed.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            Properties.Buttons.Changed += (s, e) => BuildButtons();
            Properties.ButtonClick += (s, e) => ButtonClick?.Invoke(this, e);
            Properties.ButtonPressed += (s, e) => ButtonPressed?.Invoke(this, e);
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemButtonEdit(); }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        private void BuildButtons()
        {
            Controls.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible) continue;
                var button = new Button { Text = b.DisplayText, Dock = DockStyle.Right, Width = 20, Enabled = b.Enabled, Image = b.Image, Tag = b };
                EditorButton eb = b;
                button.Click += (s, e) => Properties.RaiseButton(this, eb);
                Controls.Add(button);
            }
        }
    }

    /// <summary>Drop-down editor: a ComboBox whose Properties.Items are its items.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();

        public ComboBoxEdit()
        {
            properties.Attach(this);
            properties.ButtonClick += (s, e) => ButtonClick?.Invoke(this, e);
            properties.ButtonPressed += (s, e) => ButtonPressed?.Invoke(this, e);
        }

        public RepositoryItemComboBox Properties { get { return properties; } }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return SelectedItem ?? (DropDownStyle == ComboBoxStyle.DropDownList ? null : Text); }
            set
            {
                int i = value == null ? -1 : Items.IndexOf(value);
                if (i >= 0 || DropDownStyle == ComboBoxStyle.DropDownList) SelectedIndex = i;
                else Text = Convert.ToString(value);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            properties.Attach(this);
            CheckedChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return CheckState == CheckState.Indeterminate ? null : (object)Checked; }
            set
            {
                if (value == null || value is DBNull) CheckState = CheckState.Indeterminate;
                else Checked = Convert.ToBoolean(value);
            }
        }
    }

    public class SpinEdit : NumericUpDown
    {
        private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();

        public SpinEdit()
        {
            properties.Attach(this);
            ValueChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public RepositoryItemSpinEdit Properties { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            set { Value = value == null ? Minimum : Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
        }
    }

    public class DateEdit : DateTimePicker
    {
        private readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();

        public DateEdit() { properties.Attach(this); }

        public RepositoryItemDateEdit Properties { get { return properties; } }

        public DateTime DateTime { get { return Value; } set { Value = value; } }

        public object EditValue
        {
            get { return Value; }
            set { if (value is DateTime) Value = (DateTime)value; }
        }
    }

    /// <summary>Picture editor: EditValue takes an Image or the bytes of one.</summary>
    public class PictureEdit : PictureBox
    {
        private readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();

        public PictureEdit() { properties.Attach(this); }

        public RepositoryItemPictureEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return Image; }
            set
            {
                if (value is byte[] bytes)
                    Image = bytes.Length == 0 ? null : Image.FromStream(new System.IO.MemoryStream(bytes));
                else
                    Image = value as Image;
            }
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public SortOrder SortOrder
        {
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            set { Sorted = value != SortOrder.None; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl() { Items = new CheckedListBoxItemCollection(this); }

        public new CheckedListBoxItemCollection Items { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { if (value > 0) SplitterDistance = value; }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Glyph }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum StyleIndeterminate { Unchecked, Checked, Inactive, Grayed }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CameraMenuItemVisibility { Auto, Always, Never }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Visible = true;
            Enabled = true;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "v";
                    case ButtonPredefines.Glyph: return string.Empty;
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event EventHandler Changed;

        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

        public int Add(EditorButton button) { return List.Add(button); }

        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) List.Add(b); }

        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Item of a CheckedListBoxControl; its CheckState is the tick shown in the list.</summary>
    public class CheckedListBoxItem
    {
        private CheckState checkState;

        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }

        internal CheckedListBox Owner { get; set; }

        public object Value { get; set; }
        public string Description { get; set; }

        public CheckState CheckState
        {
            get
            {
                int i = Owner == null ? -1 : Owner.Items.IndexOf(this);
                return i < 0 ? checkState : Owner.GetItemCheckState(i);
            }
            set
            {
                checkState = value;
                int i = Owner == null ? -1 : Owner.Items.IndexOf(this);
                if (i >= 0) Owner.SetItemCheckState(i, value);
            }
        }

        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }

    public class CheckedListBoxItemCollection : IEnumerable
    {
        private readonly CheckedListBox owner;

        public CheckedListBoxItemCollection(CheckedListBox owner) { this.owner = owner; }

        public int Count { get { return owner.Items.Count; } }

        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)owner.Items[index]; } }

        public int Add(object value, string description)
        {
            var item = new CheckedListBoxItem(value, description) { Owner = owner };
            return owner.Items.Add(item);
        }

        public void Clear() { owner.Items.Clear(); }

        public IEnumerator GetEnumerator() { return owner.Items.GetEnumerator(); }
    }

    /// <summary>Items of a combo box; bound to a ComboBox once its editor is created.</summary>
    public class ComboBoxItemCollection : IList
    {
        private IList items = new ArrayList();

        internal void Bind(ComboBox owner)
        {
            foreach (object o in items) owner.Items.Add(o);
            items = owner.Items;
        }

        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public object SyncRoot { get { return this; } }
        public bool IsSynchronized { get { return false; } }

        public int Add(object item) { return items.Add(item); }
        public void AddRange(ICollection newItems) { foreach (object o in newItems) items.Add(o); }
        public void Clear() { items.Clear(); }
        public bool Contains(object item) { return items.Contains(item); }
        public int IndexOf(object item) { return items.IndexOf(item); }
        public void Insert(int index, object item) { items.Insert(index, item); }
        public void Remove(object item) { items.Remove(item); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void CopyTo(Array array, int index) { items.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class BaseContainerValidateEditorEventArgs : CancelEventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }

        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; applied to the control that owns them, if any.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AutoHeight = true;
        }

        protected Control OwnerEdit { get; private set; }

        internal void Attach(Control owner)
        {
            OwnerEdit = owner;
            Appearance.Owner = owner;
            OnAttached();
        }

        protected virtual void OnAttached() { }

        public string Name { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }
        public BorderStyles BorderStyle { get; set; }

        public string AccessibleName
        {
            get { return OwnerEdit?.AccessibleName; }
            set { if (OwnerEdit != null) OwnerEdit.AccessibleName = value; }
        }

        public string AccessibleDescription
        {
            get { return OwnerEdit?.AccessibleDescription; }
            set { if (OwnerEdit != null) OwnerEdit.AccessibleDescription = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                if (OwnerEdit is TextBoxBase) ((TextBoxBase)OwnerEdit).ReadOnly = value;
                else if (OwnerEdit is UpDownBase) ((UpDownBase)OwnerEdit).ReadOnly = value;
                else if (OwnerEdit is CheckBox || OwnerEdit is ComboBox) OwnerEdit.Enabled = !value;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;

        public RepositoryItemTextEdit() { Mask = new DevExpress.XtraEditors.Mask.MaskProperties(); }

        public DevExpress.XtraEditors.Mask.MaskProperties Mask { get; private set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; if (OwnerEdit is TextBox) ((TextBox)OwnerEdit).PasswordChar = value; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }

        public EditorButtonCollection Buttons { get; private set; }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; ApplyTextEditStyle(); }
        }

        protected override void OnAttached() { ApplyTextEditStyle(); }

        private void ApplyTextEditStyle()
        {
            if (OwnerEdit is ComboBox)
                ((ComboBox)OwnerEdit).DropDownStyle = textEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            else if (OwnerEdit is TextBox)
                ((TextBox)OwnerEdit).ReadOnly = textEditStyle != TextEditStyles.Standard || ReadOnly;
        }

        internal void RaiseButton(object sender, EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); }

        public ComboBoxItemCollection Items { get; private set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            Items.Bind((ComboBox)OwnerEdit);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public string Caption
        {
            get { return caption; }
            set { caption = value; if (OwnerEdit != null) OwnerEdit.Text = value; }
        }

        public string DisplayValueChecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private bool isFloatValue = true;

        private NumericUpDown Spin { get { return OwnerEdit as NumericUpDown; } }

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; ApplyRange(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; ApplyRange(); }
        }

        /// <summary>MinValue and MaxValue both 0 (the default) mean no limits; a MaxValue below MinValue leaves no upper limit.</summary>
        private void ApplyRange()
        {
            if (Spin == null) return;
            bool unlimited = minValue == 0 && maxValue == 0;
            Spin.Maximum = decimal.MaxValue;
            Spin.Minimum = unlimited ? decimal.MinValue : minValue;
            if (!unlimited && maxValue >= minValue) Spin.Maximum = maxValue;
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; if (Spin != null) Spin.DecimalPlaces = value ? 2 : 0; }
        }

        protected override void OnAttached() { ApplyRange(); }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit() { CalendarTimeProperties = new RepositoryItemTimeEdit(); }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set
            {
                sizeMode = value;
                var box = OwnerEdit as PictureBox;
                if (box == null) return;
                switch (value)
                {
                    case PictureSizeMode.Clip: box.SizeMode = PictureBoxSizeMode.Normal; break;
                    case PictureSizeMode.Stretch: box.SizeMode = PictureBoxSizeMode.StretchImage; break;
                    default: box.SizeMode = PictureBoxSizeMode.Zoom; break;
                }
            }
        }

        public bool ShowMenu { get; set; }
        public DefaultBoolean ShowZoomSubMenu { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemGridLookUpEdit() { View = new DevExpress.XtraGrid.Views.Grid.GridView(); }

        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) List.Add(i); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    public class MaskProperties
    {
        public MaskProperties() { PlaceHolder = '_'; SaveLiteral = true; ShowPlaceHolders = true; }

        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public char PlaceHolder { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>Error provider that remembers which controls have an error.</summary>
    public class DXErrorProvider : ErrorProvider
    {
        private readonly System.Collections.Generic.Dictionary<Control, string> errors = new System.Collections.Generic.Dictionary<Control, string>();

        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : base(container) { }

        public bool HasErrors { get { return errors.Count > 0; } }

        public new void SetError(Control control, string text)
        {
            base.SetError(control, text);
            if (string.IsNullOrEmpty(text)) errors.Remove(control); else errors[control] = text;
        }

        public void SetError(Control control, string text, ErrorType errorType) { SetError(control, text); }

        public void ClearErrors()
        {
            foreach (Control c in new System.Collections.Generic.List<Control>(errors.Keys)) base.SetError(c, string.Empty);
            errors.Clear();
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { }
}
