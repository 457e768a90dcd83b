// Stand-in for the smaller Infragistics controls that the heat-pump program uses: progress bar,
// activity indicator, tooltip manager, formatted link label and grid, on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>
    /// Progress bar, marquee activity indicator, formatted-text label, tooltip manager and grid
    /// built on WinForms controls. Formatted markup is reduced to plain text by
    /// FormattedText.ToPlain, which both the label and the tooltips use.
    /// </summary>
    public enum ProgressBarStyle { Default, Segmented, Continuous, SegmentedPartial }

    /// <summary>A progress bar; Style picks the plain bar's look.</summary>
    public class UltraProgressBar : ProgressBar, ISupportInitialize
    {
        private ProgressBarStyle style;
        public new ProgressBarStyle Style
        {
            get => style;
            set { style = value; base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks; }
        }
        /// <summary>
        /// Only stored: the plain bar draws no text, whereas Infragistics shows the progress as
        /// text on the bar when this is set.
        /// </summary>
        public bool TextVisible { get; set; }
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraActivityIndicator
{
    /// <summary>A running marquee that shows that work goes on while AnimationEnabled is set.</summary>
    public class UltraActivityIndicator : ProgressBar, ISupportInitialize
    {
        private bool animationEnabled;
        public UltraActivityIndicator() { Style = System.Windows.Forms.ProgressBarStyle.Blocks; }
        public bool AnimationEnabled
        {
            get => animationEnabled;
            set
            {
                animationEnabled = value;
                Style = value ? System.Windows.Forms.ProgressBarStyle.Marquee : System.Windows.Forms.ProgressBarStyle.Blocks;
            }
        }
        /// <summary>Milliseconds between two steps of the marquee.</summary>
        public int AnimationSpeed { get => MarqueeAnimationSpeed; set => MarqueeAnimationSpeed = value; }
        public int MarqueeMarkerWidth { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>Turns the formatted-text markup (&lt;br&gt;, &lt;b&gt;, entities) into plain text.</summary>
    public static class FormattedText
    {
        public static string ToPlain(string markup)
        {
            if (string.IsNullOrEmpty(markup)) return string.Empty;
            var s = Regex.Replace(markup, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(s.Replace("&nbsp;", " "));
        }
    }

    public static class FormattedLinkEditor
    {
        /// <summary>An image as the base64 PNG text that formatted markup embeds.</summary>
        public static string EncodeImage(Image image)
        {
            if (image == null) return string.Empty;
            using (var ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return "data:image/png;base64," + Convert.ToBase64String(ms.ToArray());
            }
        }
    }

    /// <summary>
    /// A label for formatted text: Value takes the markup, the label shows its text, wrapping
    /// within MaximumSize and growing in height.
    /// </summary>
    public class UltraFormattedLinkLabel : Label, ISupportInitialize
    {
        private object value;
        private Infragistics.Win.Appearance appearance;

        private bool autoSize = true;

        public UltraFormattedLinkLabel()
        {
            base.AutoSize = false;
            Appearance = new Infragistics.Win.Appearance();
        }

        /// <summary>When set, the label takes the size of its text, wrapped at MaximumSize's width.</summary>
        public override bool AutoSize { get => autoSize; set { autoSize = value; base.AutoSize = false; Fit(); } }
        public override Size MaximumSize { get => base.MaximumSize; set { base.MaximumSize = value; Fit(); } }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int limit = MaximumSize.Width > 0 ? MaximumSize.Width : int.MaxValue;
            var size = TextRenderer.MeasureText(Text, Font, new Size(limit, int.MaxValue), TextFormatFlags.WordBreak);
            return new Size(Math.Min(limit, size.Width + Padding.Horizontal + 2), size.Height + Padding.Vertical + 2);
        }

        private void Fit()
        {
            if (autoSize) Size = GetPreferredSize(Size.Empty);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Fit(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Fit(); }

        public object Value
        {
            get => value;
            set { this.value = value; Text = FormattedText.ToPlain(value as string ?? value?.ToString()); }
        }
        public Infragistics.Win.Appearance Appearance
        {
            get => appearance;
            set
            {
                appearance = value ?? new Infragistics.Win.Appearance();
                appearance.Changed += (s, e) => appearance.ApplyTo(this);
                appearance.ApplyTo(this);
            }
        }
        /// <summary>
        /// Never raised: links in the markup become plain text and cannot be clicked, unlike
        /// Infragistics, which raises this event when a link is clicked.
        /// </summary>
        public event LinkClickedEventHandler LinkClicked;

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinkClickedEventArgs : EventArgs
    {
        public LinkClickedEventArgs(string linkRef) { LinkRef = linkRef; }
        public string LinkRef { get; }
        public bool OpenLink { get; set; } = true;
    }
    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);
}

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>The tooltip of one control.</summary>
    public class UltraToolTipInfo
    {
        public string ToolTipText { get; set; }
        public string ToolTipTextFormatted { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipTextStyle ToolTipTextStyle { get; set; }
        /// <summary>
        /// Stored but never shown with the tooltip.
        /// </summary>
        public Image ToolTipImage { get; set; }
        internal string Shown => ToolTipTextStyle == ToolTipTextStyle.Formatted || string.IsNullOrEmpty(ToolTipText)
            ? Infragistics.Win.FormattedLinkLabel.FormattedText.ToPlain(ToolTipTextFormatted) : ToolTipText;
    }

    /// <summary>Shows tooltips for controls through a plain ToolTip.</summary>
    public class UltraToolTipManager : Component, ISupportInitialize
    {
        /// <summary>
        /// A tooltip appears only through ShowToolTip and goes through HideToolTip; nothing shows
        /// when the pointer rests on a control, whereas Infragistics shows a control's tooltip on
        /// hover by itself.
        /// </summary>
        private readonly ToolTip tip = new ToolTip();
        private readonly System.Collections.Generic.Dictionary<Control, UltraToolTipInfo> infos = new System.Collections.Generic.Dictionary<Control, UltraToolTipInfo>();
        private Control shownOn;

        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) { container?.Add(this); }

        public Control ContainingControl { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get => tip.IsBalloon ? ToolTipDisplayStyle.BalloonTip : ToolTipDisplayStyle.Standard; set => tip.IsBalloon = value == ToolTipDisplayStyle.BalloonTip; }
        public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
        public ToolTipTextStyle ToolTipTextStyle { get; set; }

        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            if (!infos.TryGetValue(control, out var info)) infos[control] = info = new UltraToolTipInfo { ToolTipTextStyle = ToolTipTextStyle };
            return info;
        }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info) => infos[control] = info;

        /// <summary>Shows the control's tooltip near the mouse pointer.</summary>
        public void ShowToolTip(Control control)
        {
            var info = GetUltraToolTip(control);
            tip.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
            var p = control.PointToClient(Control.MousePosition);
            tip.Show(info.Shown ?? string.Empty, control, p.X + 12, p.Y + 16);
            shownOn = control;
        }

        public void HideToolTip()
        {
            if (shownOn != null) tip.Hide(shownOn);
            shownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridOverride
    {
        public Infragistics.Win.Appearance ActiveRowAppearance { get; set; } = new Infragistics.Win.Appearance();
    }

    public class UltraGridLayout
    {
        public UIElementBorderStyle BorderStyle { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
    }

    /// <summary>A data grid; the active-row colours of its layout colour the selected rows.</summary>
    public class UltraGrid : DataGridView, ISupportInitialize
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>
        /// The active-row colours are read once, when the control is created; later changes to them
        /// have no effect here, unlike Infragistics, which applies appearance changes at once.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            var a = DisplayLayout.Override.ActiveRowAppearance;
            if (!a.BackColor.IsEmpty) DefaultCellStyle.SelectionBackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) DefaultCellStyle.SelectionForeColor = a.ForeColor;
        }
    }
}
