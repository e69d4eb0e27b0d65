// Stand-in for DevExpress WinForms (DevExpress.Utils, .Data, .LookAndFeel, .Skins, .UserSkins): only the members
// DataWriter calls. Appearance objects hold their values and apply font and colours to the plain WinForms control
// that owns them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        public TextOptions(AppearanceObject owner) { this.owner = owner; }

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; owner.Apply(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; owner.Apply(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; } }

        internal ContentAlignment ToContentAlignment()
        {
            int col = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
            int row = vAlignment == VertAlignment.Center ? 1 : vAlignment == VertAlignment.Bottom ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>
    /// Look of a control or an element; a control passed in gets the font, colours, image and alignment applied.
    /// </summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor;
        private Color backColor;
        private Image image;
        private FontStyle fontStyleDelta;
        private int fontSizeDelta;

        public AppearanceObject() : this(null) { }

        public AppearanceObject(Control owner)
        {
            Owner = owner;
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        [Browsable(false)]
        public Control Owner { get; set; }

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Font Font { get { return font; } set { font = value; Apply(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Apply(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Apply(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get { return image; } set { image = value; Apply(); } }
        public LinearGradientMode GradientMode { get; set; }
        public FontStyle FontStyleDelta { get { return fontStyleDelta; } set { fontStyleDelta = value; Apply(); } }
        public int FontSizeDelta { get { return fontSizeDelta; } set { fontSizeDelta = value; Apply(); } }

        internal void Apply()
        {
            Control c = Owner;
            if (c == null) return;
            if (font != null) c.Font = font;
            if (fontStyleDelta != FontStyle.Regular || fontSizeDelta != 0)
                c.Font = new Font(c.Font.FontFamily, Math.Max(1, c.Font.Size + fontSizeDelta), c.Font.Style | fontStyleDelta);
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
            if (!backColor.IsEmpty)
            {
                // Controls that cannot show a transparent background keep their own colour.
                try { c.BackColor = backColor; } catch (ArgumentException) { }
            }
            if (image != null)
            {
                if (c is Label) ((Label)c).Image = image;
                else if (c is ButtonBase) ((ButtonBase)c).Image = image;
            }
            if (c is Label && (TextOptions.HAlignment != HorzAlignment.Default || TextOptions.VAlignment != VertAlignment.Default))
                ((Label)c).TextAlign = TextOptions.ToContentAlignment();
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class StateAppearances
    {
        public StateAppearances(Control owner)
        {
            Normal = new AppearanceObject(owner);
            Hovered = new AppearanceObject();
            Pressed = new AppearanceObject();
            Disabled = new AppearanceObject();
        }

        public AppearanceObject Normal { get; private set; }
        public AppearanceObject Hovered { get; private set; }
        public AppearanceObject Pressed { get; private set; }
        public AppearanceObject Disabled { get; private set; }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        public string Format(object value)
        {
            if (value == null) return string.Empty;
            if (!string.IsNullOrEmpty(FormatString) && value is IFormattable)
                return ((IFormattable)value).ToString(FormatString, null);
            if (FormatType == FormatType.DateTime && value is DateTime)
                return ((DateTime)value).ToString("G");
            return value.ToString();
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class SuperToolTip { }

    /// <summary>Serialized image list of a designer; its content lives in the designer resources.</summary>
    [Serializable]
    public class ImageCollectionStreamer { }

    /// <summary>A list of images, filled by the designer with InsertImage.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList list = new ImageList();

        public ImageCollection() { }

        public ImageCollection(IContainer container) { container?.Add(this); }

        public Size ImageSize { get { return list.ImageSize; } set { list.ImageSize = value; } }

        public ImageCollectionStreamer ImageStream { get; set; }

        public ImageList.ImageCollection Images { get { return list.Images; } }

        public ImageList ImageList { get { return list; } }

        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            if (image == null) image = new Bitmap(Math.Max(1, ImageSize.Width), Math.Max(1, ImageSize.Height));
            // ImageList has no insert: images arrive in index order from the designer.
            if (index >= list.Images.Count) list.Images.Add(name, image);
            else list.Images[index] = image;
        }

        public void InsertImage(Image image, string name, Type resourceType, int index, string resourceName) { InsertImage(image, name, resourceType, index); }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) list.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Skin settings; the plain WinForms controls have no skins, so only the names are kept.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public string SkinName { get; set; }

        public bool UseDefaultLookAndFeel { get; set; }

        public LookAndFeelStyle Style { get; set; }

        public string ActiveSkinName { get { return UseDefaultLookAndFeel && this != defaultLookAndFeel ? defaultLookAndFeel.ActiveSkinName : SkinName; } }

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            Style = LookAndFeelStyle.Skin;
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool FormSkinsEnabled { get; private set; }

        public static void EnableFormSkins() { FormSkinsEnabled = true; }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}
