// Stand-in for the Infragistics editor controls (namespace Infragistics.Win.UltraWinEditors)
// that the heat-pump program uses: text, numeric, check, combo, date/time, option set and
// picture editors, each on the plain WinForms control that does the same work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Text, numeric, check, combo, date/time, option-set and picture editors built on the matching
    /// WinForms controls. The text, numeric, check, combo and date/time editors copy their
    /// Appearance onto the base control through AppearanceBinder, which applies it again on every
    /// Changed event. The text, combo and date/time editors also draw its border colour after each
    /// paint. Many designer properties are only stored and change nothing on screen.
    /// </summary>
    public enum AutoFillTime { None, CurrentTime, Midnight }

    /// <summary>Keeps a control's look in step with an Appearance.</summary>
    internal static class AppearanceBinder
    {
        public static Infragistics.Win.Appearance Bind(Control owner, Infragistics.Win.Appearance old, Infragistics.Win.Appearance value, Action<Infragistics.Win.Appearance> extra)
        {
            value = value ?? new Infragistics.Win.Appearance();
            EventHandler h = (s, e) => { value.ApplyTo(owner); extra?.Invoke(value); owner.Invalidate(); };
            value.Changed += h;
            h(value, EventArgs.Empty);
            return value;
        }

        /// <summary>
        /// After the control has painted itself (WM_PAINT), draws the appearance's border colour, when
        /// one is set, as a frame just inside the control's own border.
        /// </summary>
        public static void PaintBorder(Control owner, Infragistics.Win.Appearance appearance, ref Message m)
        {
            if (m.Msg != 0x000F || appearance == null || appearance.BorderColor.IsEmpty) return;
            using (var g = owner.CreateGraphics())
            using (var pen = new Pen(appearance.BorderColor, 2))
                g.DrawRectangle(pen, 1, 1, owner.ClientSize.Width - 2, owner.ClientSize.Height - 2);
        }
    }

    /// <summary>A one-line text box; AfterExitEditMode is raised when it loses the focus.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;

        public UltraTextEditor() { Appearance = new Infragistics.Win.Appearance(); }

        public Infragistics.Win.Appearance Appearance
        {
            get => appearance;
            set => appearance = AppearanceBinder.Bind(this, appearance, value, a =>
            {
                if (a.TextHAlign == HAlign.Right) TextAlign = HorizontalAlignment.Right;
                else if (a.TextHAlign == HAlign.Center) TextAlign = HorizontalAlignment.Center;
                else if (a.TextHAlign == HAlign.Left) TextAlign = HorizontalAlignment.Left;
            });
        }
        /// <summary>
        /// Hides TextBox.BorderStyle and is only stored, so the box keeps its default border
        /// whatever style is set, whereas Infragistics draws the chosen border style.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool Nullable { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        public object Value { get => Text; set => Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }

        public event EventHandler AfterExitEditMode;

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            AfterExitEditMode?.Invoke(this, EventArgs.Empty);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            AppearanceBinder.PaintBorder(this, appearance, ref m);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ValidationErrorEventArgs : EventArgs
    {
        public ValidationErrorEventArgs(object lastValidValue, string invalidText) { LastValidValue = lastValidValue; InvalidText = invalidText; }
        public object LastValidValue { get; }
        public string InvalidText { get; }
        public bool RetainFocus { get; set; } = true;
        public bool Beep { get; set; }
    }

    public abstract class UltraNumericEditorBase : NumericUpDown
    {
        public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);
    }

    /// <summary>
    /// A whole-number spin editor. Value is an int (callers unbox it); text that is no number or
    /// lies outside MinValue..MaxValue raises ValidationError with the last valid value.
    /// </summary>
    public class UltraNumericEditor : UltraNumericEditorBase
    {
        private Infragistics.Win.Appearance appearance;
        private decimal lastValid;

        public UltraNumericEditor()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            Appearance = new Infragistics.Win.Appearance();
            // Mono docks its text box (Fill) before the spinner (Right), so the text box runs under
            // the spinner and hides right-aligned digits; docking the spinner first leaves it beside
            foreach (Control c in Controls) if (c is TextBox) { c.BringToFront(); break; }
        }

        public Infragistics.Win.Appearance Appearance
        {
            get => appearance;
            set => appearance = AppearanceBinder.Bind(this, appearance, value, a => TextAlign = a.TextHAlign == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left);
        }
        public new object Value
        {
            get => (int)base.Value;
            set
            {
                var d = Convert.ToDecimal(value ?? 0, CultureInfo.CurrentCulture);
                base.Value = Math.Max(Minimum, Math.Min(Maximum, d));
                lastValid = base.Value;
            }
        }
        public object MinValue { get => (int)Minimum; set => Minimum = Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
        public object MaxValue { get => (int)Maximum; set => Maximum = Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
        public object SpinIncrement { get => (int)Increment; set => Increment = Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
        public char PromptChar { get; set; }
        /// <summary>
        /// MaskInput, PromptChar and MaskDisplayMode are only stored, so typed text is neither
        /// masked nor formatted here, unlike Infragistics, where MaskInput limits and formats what
        /// the editor accepts.
        /// </summary>
        public string MaskInput { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        /// <summary>
        /// Only stored: the NumericUpDown spinner is always shown, whereas Infragistics can hide
        /// the spin buttons or show them only on mouse-over through this setting.
        /// </summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public event ValidationErrorEventHandler ValidationError;

        protected override void OnValueChanged(EventArgs e)
        {
            lastValid = base.Value;
            base.OnValueChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var typed) || typed < Minimum || typed > Maximum)
            {
                var args = new ValidationErrorEventArgs((int)lastValid, Text);
                if (ValidationError != null) ValidationError(this, args);
                else Value = (int)lastValid;
                Text = ((int)base.Value).ToString(CultureInfo.CurrentCulture);
                if (args.RetainFocus) e.Cancel = true;
            }
            base.OnValidating(e);
        }
    }

    /// <summary>A check box with an appearance.</summary>
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;
        public UltraCheckEditor() { Appearance = new Infragistics.Win.Appearance(); }
        public Infragistics.Win.Appearance Appearance { get => appearance; set => appearance = AppearanceBinder.Bind(this, appearance, value, null); }
        public DefaultableBoolean UseOsThemes { get; set; }
        public object Value { get => Checked; set => Checked = Convert.ToBoolean(value, CultureInfo.InvariantCulture); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A combo box of ValueListItems; Value is the data value of the selected item.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;
        private Infragistics.Win.DropDownStyle dropDownStyle;

        public UltraComboEditor() { Appearance = new Infragistics.Win.Appearance(); }

        public Infragistics.Win.Appearance Appearance { get => appearance; set => appearance = AppearanceBinder.Bind(this, appearance, value, null); }
        public new Infragistics.Win.DropDownStyle DropDownStyle
        {
            get => dropDownStyle;
            set { dropDownStyle = value; base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
        /// <summary>
        /// Hides ComboBox.AutoCompleteMode and is only stored, so no completion happens while
        /// typing, whereas the Infragistics combo suggests or appends matching items.
        /// </summary>
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public new ValueListItem SelectedItem { get => base.SelectedItem as ValueListItem; set => base.SelectedItem = value; }
        public object Value
        {
            get => SelectedItem != null ? SelectedItem.DataValue : (object)Text;
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    if (Items[i] is ValueListItem v && Equals(v.DataValue, value)) { SelectedIndex = i; return; }
                SelectedIndex = -1;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            AppearanceBinder.PaintBorder(this, appearance, ref m);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A date/time editor. With a time-only mask ("hh:mm") it shows a time spinner; a date mask
    /// ("dd.mm", mm being the month there) is also the shown format. Value and DateTime hold the
    /// same date.
    /// </summary>
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;
        private string maskInput;

        public UltraDateTimeEditor() { Appearance = new Infragistics.Win.Appearance(); }

        public Infragistics.Win.Appearance Appearance { get => appearance; set => appearance = AppearanceBinder.Bind(this, appearance, value, null); }
        public string MaskInput
        {
            get => maskInput;
            set
            {
                maskInput = value;
                if (!string.IsNullOrEmpty(value) && value.IndexOf('d') < 0 && value.IndexOf('y') < 0)
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = value.Replace("hh", "HH");
                    ShowUpDown = true;
                }
                else if (!string.IsNullOrEmpty(value))
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = value.Replace("mm", "MM");
                }
            }
        }
        public string FormatString { get => CustomFormat; set { Format = DateTimePickerFormat.Custom; CustomFormat = value; } }
        // a date outside MinDate..MaxDate (as a designer default) is taken at the nearest limit, not refused
        public DateTime DateTime { get => base.Value; set => base.Value = value < MinDate ? MinDate : value > MaxDate ? MaxDate : value; }
        public new object Value { get => base.Value; set => DateTime = value is DateTime d ? d : DateTime.Now; }
        public AutoFillTime AutoFillTime { get; set; }
        /// <summary>
        /// Only stored: a DateTimePicker always holds a date, so a null Value becomes the current
        /// time, whereas the Infragistics editor with Nullable set keeps null.
        /// </summary>
        public bool Nullable { get; set; } = true;
        public bool SpinWrap { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            AppearanceBinder.PaintBorder(this, appearance, ref m);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A group of radio buttons, one per item; Value is the checked item's data value.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private int checkedIndex = -1;
        private bool building;

        public UltraOptionSet()
        {
            Items = new ValueListItemsCollection();
            Items.Changed += (s, e) => BuildButtons();
        }

        public ValueListItemsCollection Items { get; }
        public Point ItemOrigin { get; set; }
        public int ItemSpacingVertical { get; set; } = 2;
        public new UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// Only stored: the option set applies none of its colours or fonts to the panel or its
        /// radio buttons.
        /// </summary>
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public DefaultableBoolean UseOsThemes { get; set; }
        public event EventHandler ValueChanged;

        public int CheckedIndex
        {
            get => checkedIndex;
            set
            {
                if (value == checkedIndex) return;
                checkedIndex = value;
                building = true;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                building = false;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public ValueListItem CheckedItem { get => checkedIndex >= 0 && checkedIndex < Items.Count ? Items[checkedIndex] : null; set => CheckedIndex = Items.IndexOf(value); }
        public object Value { get => CheckedItem?.DataValue; set => CheckedIndex = Items.IndexOf(value); }

        private void BuildButtons()
        {
            building = true;
            Controls.Clear();
            int y = ItemOrigin.Y;
            for (int i = 0; i < Items.Count; i++)
            {
                var index = i;
                var rb = new RadioButton { Text = Items[i].DisplayText, AutoSize = true, Location = new Point(ItemOrigin.X, y), Checked = i == checkedIndex };
                rb.CheckedChanged += (s, e) => { if (!building && rb.Checked) CheckedIndex = index; };
                Controls.Add(rb);
                y += rb.PreferredSize.Height + ItemSpacingVertical;
            }
            building = false;
        }

        public void BeginInit() { }
        public void EndInit() { BuildButtons(); }
    }

    /// <summary>A picture box; Image may be any image object the designer assigns.</summary>
    public class UltraPictureBox : PictureBox
    {
        public new object Image { get => base.Image; set => base.Image = value as Image; }
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        /// <summary>
        /// Every style other than None and Default becomes a single-line frame, whereas
        /// Infragistics draws each border style differently.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get => borderStyle; set { borderStyle = value; base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        private UIElementBorderStyle borderStyle;
        /// <summary>
        /// BorderShadowColor and BorderShadowDepth are only stored, and no shadow is drawn.
        /// </summary>
        public Color BorderShadowColor { get; set; }
        public int BorderShadowDepth { get; set; }
        public ScaleImage ScaleImage { get => scaleImage; set { scaleImage = value; SizeMode = value == ScaleImage.Never ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom; } }
        private ScaleImage scaleImage;
        public DefaultableBoolean UseOsThemes { get; set; }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding, IncludeLiteralsAndPromptChar = IncludeBoth }
}
