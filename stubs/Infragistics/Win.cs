// Stand-in for the Infragistics WinForms base types (namespace Infragistics.Win) that the
// heat-pump program calls: appearances, value list items and the style enums. Own code on
// plain WinForms; only the members the program uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum UIElementButtonStyle
    {
        Default, Borderless, Button, Button3D, Flat, FlatBorderless, Office2003ToolbarButton, Office2007RibbonButton,
        OfficeXPButton, OfficeXPToolbarButton, PopupSoftBorderless, VisualStudio2005Button, WindowsVistaButton,
        WindowsVistaRibbon, WindowsXPCommandButton
    }
    public enum UIElementBorderStyle { Default, None, FixedDarkInset, FixedSolid, Rounded4, Rounded4Thick, Solid, WindowsVista }
    public enum ButtonDisplayStyle { Always, Never, OnMouseEnter, OnFocus }
    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }
    public enum ScaleImage { Never, OnlyWhenNeeded, Always }
    public enum TextRenderingMode { Default, GDI, GDIPlus, ClearTypeGridFit }
    public enum TextTrimming { Default, None, Character, EllipsisCharacter, EllipsisWord, EllipsisPath, Word }
    public enum ToolTipDisplayStyle { Default, Standard, BalloonTip }
    public enum ToolTipTextStyle { Default, Raw, Formatted }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum AutoCompleteMode { Default, None, Suggest, Append, SuggestAppend }

    /// <summary>Font settings of an appearance; unset members keep the control's font.</summary>
    public class FontData
    {
        private string name;
        private float sizeInPoints;
        private DefaultableBoolean bold, italic, underline;
        internal Action Changed;

        public string Name { get => name; set { name = value; Changed?.Invoke(); } }
        public float SizeInPoints { get => sizeInPoints; set { sizeInPoints = value; Changed?.Invoke(); } }
        public DefaultableBoolean Bold { get => bold; set { bold = value; Changed?.Invoke(); } }
        public DefaultableBoolean Italic { get => italic; set { italic = value; Changed?.Invoke(); } }
        public DefaultableBoolean Underline { get => underline; set { underline = value; Changed?.Invoke(); } }

        /// <summary>The control's font with the members set here applied.</summary>
        public Font Apply(Font font)
        {
            if (font == null) return null;
            var style = font.Style;
            if (Bold == DefaultableBoolean.True) style |= FontStyle.Bold;
            if (Bold == DefaultableBoolean.False) style &= ~FontStyle.Bold;
            // Italic or Underline set to False leaves the font's own italic or underline in place,
            // unlike Bold False, which clears bold; Infragistics applies False for all three.
            if (Italic == DefaultableBoolean.True) style |= FontStyle.Italic;
            if (Underline == DefaultableBoolean.True) style |= FontStyle.Underline;
            var name = string.IsNullOrEmpty(Name) ? font.Name : Name;
            var size = SizeInPoints > 0 ? SizeInPoints : font.SizeInPoints;
            if (name == font.Name && size == font.SizeInPoints && style == font.Style) return font;
            return new Font(name, size, style, GraphicsUnit.Point);
        }
    }

    /// <summary>Colours, image and alignment that a control shows; Changed tells the owner.</summary>
    public class Appearance
    {
        private Color backColor, backColor2, foreColor, foreColorDisabled, borderColor, borderColor2;
        private object image;
        private HAlign textHAlign;
        private VAlign textVAlign;

        public Appearance() { FontData = new FontData { Changed = OnChanged }; }
        public Appearance(string key) : this() { Key = key; }

        public event EventHandler Changed;
        public string Key { get; set; }
        public FontData FontData { get; }
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public Color ForeColorDisabled { get => foreColorDisabled; set { foreColorDisabled = value; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; OnChanged(); } }
        public Color BorderColor2 { get => borderColor2; set { borderColor2 = value; OnChanged(); } }
        public Alpha BackColorAlpha { get; set; }
        /// <summary>
        /// An image-list index or key set here gives null from ImageAsImage, so nothing is drawn,
        /// whereas Infragistics looks it up in the control's image list.
        /// </summary>
        public object Image { get => image; set { image = value; OnChanged(); } }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get => textHAlign; set { textHAlign = value; OnChanged(); } }
        public VAlign TextVAlign { get => textVAlign; set { textVAlign = value; OnChanged(); } }
        public TextTrimming TextTrimming { get; set; }
        public string ForceApplyResources { get; set; }
        public Cursor Cursor { get; set; }

        /// <summary>The image as a bitmap when it is one (the designer may set an image or a key).</summary>
        public Image ImageAsImage => image as Image;

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>Gives the colours, font and alignment set here to a plain control.</summary>
        public void ApplyTo(Control control)
        {
            if (control == null) return;
            // Only back colour, fore colour and font reach the control; the second back colour,
            // borders, image, alignment and trimming are kept but not drawn, whereas Infragistics
            // draws them.
            if (!backColor.IsEmpty && BackColorAlpha != Alpha.Transparent) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            var font = FontData.Apply(control.Font);
            if (font != null && font != control.Font) control.Font = font;
        }

        public static ContentAlignment ToContentAlignment(HAlign h, VAlign v, ContentAlignment fallback)
        {
            if (h == HAlign.Default && v == VAlign.Default) return fallback;
            int col = h == HAlign.Right ? 2 : h == HAlign.Center ? 1 : 0;
            int row = v == VAlign.Bottom ? 2 : v == VAlign.Top ? 0 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>An entry of a combo or option set: the value it stands for and the text shown.</summary>
    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue) { DataValue = dataValue; }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

        public object DataValue { get; set; }
        private string displayText;
        public string DisplayText { get => displayText ?? DataValue?.ToString() ?? string.Empty; set => displayText = value; }
        public object Tag { get; set; }
        public string ForceApplyResources { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public override string ToString() => DisplayText;
    }

    /// <summary>The item list of an option set; Changed lets the owner rebuild its buttons.</summary>
    public class ValueListItemsCollection : System.Collections.ObjectModel.Collection<ValueListItem>
    {
        public event EventHandler Changed;
        public void AddRange(ValueListItem[] items) { foreach (var i in items) Items.Add(i); Changed?.Invoke(this, EventArgs.Empty); }
        public ValueListItem Add(object dataValue, string displayText) { var i = new ValueListItem(dataValue, displayText); Add(i); return i; }
        protected override void InsertItem(int index, ValueListItem item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
        public int IndexOf(object dataValue) { for (int i = 0; i < Count; i++) if (Equals(this[i].DataValue, dataValue)) return i; return -1; }
    }

}

namespace Infragistics.Shared
{
    /// <summary>Placeholder so that the program's import of this namespace resolves.</summary>
    internal static class NamespaceMarker { }
}

namespace Infragistics.Win.Layout
{
    /// <summary>Placeholder so that the program's import of this namespace resolves.</summary>
    internal static class NamespaceMarker { }
}
