// Stand-in for the Infragistics "Misc" controls (UltraButton, UltraLabel, UltraGroupBox,
// UltraPanel) that the heat-pump program uses, built on the plain WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Button, label, group box and panel built on their WinForms counterparts. The button and
    /// label apply their Appearance again on each Changed event. The group box takes only its
    /// header appearance's fore colour.
    /// </summary>
    public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularSolid, Rounded, Rounded3, HeaderLinked }

    /// <summary>A button whose appearance (colours, image) is shown through the plain Button.</summary>
    public class UltraButton : Button, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;

        public UltraButton() { Appearance = new Infragistics.Win.Appearance(); }

        public Infragistics.Win.Appearance Appearance
        {
            get => appearance;
            set
            {
                if (appearance != null) appearance.Changed -= OnAppearanceChanged;
                appearance = value ?? new Infragistics.Win.Appearance();
                appearance.Changed += OnAppearanceChanged;
                OnAppearanceChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Both are only stored, so the button keeps its normal look on hover and press, whereas
        /// Infragistics switches to these appearances.
        /// </summary>
        public Infragistics.Win.Appearance HotTrackAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance PressedAppearance { get; set; } = new Infragistics.Win.Appearance();
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool WrapText { get; set; }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            appearance.ApplyTo(this);
            var img = appearance.ImageAsImage;
            if (img != null && !ImageSize.IsEmpty && img.Size != ImageSize) img = new Bitmap(img, ImageSize);
            Image = img;
            if (img != null) ImageAlign = Infragistics.Win.Appearance.ToContentAlignment(appearance.ImageHAlign, appearance.ImageVAlign, ContentAlignment.MiddleCenter);
            TextAlign = Infragistics.Win.Appearance.ToContentAlignment(appearance.TextHAlign, appearance.TextVAlign, ContentAlignment.MiddleCenter);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A label showing its appearance's colours, font and alignment.</summary>
    public class UltraLabel : Label, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;

        public UltraLabel() { Appearance = new Infragistics.Win.Appearance(); }

        public Infragistics.Win.Appearance Appearance
        {
            get => appearance;
            set
            {
                if (appearance != null) appearance.Changed -= OnAppearanceChanged;
                appearance = value ?? new Infragistics.Win.Appearance();
                appearance.Changed += OnAppearanceChanged;
                OnAppearanceChanged(this, EventArgs.Empty);
            }
        }
        public bool WrapText { get; set; } = true;
        public UIElementBorderStyle BorderStyleOuter { get; set; }
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            appearance.ApplyTo(this);
            if (appearance.ImageAsImage != null) Image = appearance.ImageAsImage;
            TextAlign = Infragistics.Win.Appearance.ToContentAlignment(appearance.TextHAlign, appearance.TextVAlign, ContentAlignment.TopLeft);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A group box; its header appearance colours the caption.</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        private Infragistics.Win.Appearance headerAppearance;

        public UltraGroupBox()
        {
            ContentPadding = new GroupBoxContentPadding(this);
            HeaderAppearance = new Infragistics.Win.Appearance();
        }

        /// <summary>
        /// Only stored: the plain GroupBox frame is drawn for every style.
        /// </summary>
        public new GroupBoxBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// Appearance and ContentAreaAppearance are only stored, so no background colour or image
        /// reaches the box.
        /// </summary>
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance ContentAreaAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance HeaderAppearance
        {
            get => headerAppearance;
            set
            {
                if (headerAppearance != null) headerAppearance.Changed -= OnHeaderChanged;
                headerAppearance = value ?? new Infragistics.Win.Appearance();
                headerAppearance.Changed += OnHeaderChanged;
                OnHeaderChanged(this, EventArgs.Empty);
            }
        }
        public GroupBoxContentPadding ContentPadding { get; }
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public ButtonDisplayStyle HeaderClickAction { get; set; }

        private void OnHeaderChanged(object sender, EventArgs e)
        {
            if (!headerAppearance.ForeColor.IsEmpty) ForeColor = headerAppearance.ForeColor;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The space between a group box's border and its content (the box's Padding).</summary>
    public class GroupBoxContentPadding
    {
        private readonly Control owner;
        internal GroupBoxContentPadding(Control owner) { this.owner = owner; }
        public int Left { get => owner.Padding.Left; set => owner.Padding = new Padding(value, Top, Right, Bottom); }
        public int Top { get => owner.Padding.Top; set => owner.Padding = new Padding(Left, value, Right, Bottom); }
        public int Right { get => owner.Padding.Right; set => owner.Padding = new Padding(Left, Top, value, Bottom); }
        public int Bottom { get => owner.Padding.Bottom; set => owner.Padding = new Padding(Left, Top, Right, value); }
    }

    /// <summary>A panel whose children live in its ClientArea.</summary>
    public class UltraPanel : Panel, ISupportInitialize
    {
        public UltraPanel()
        {
            ClientArea = new UltraPanelClientArea { Dock = DockStyle.Fill };
            Controls.Add(ClientArea);
        }
        public UltraPanelClientArea ClientArea { get; }
        /// <summary>
        /// Only stored: the panel shows none of these colours or images.
        /// </summary>
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraPanelClientArea : Panel { }
}
