using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuareTix.GeoTSol.Properties;
using Infragistics.Win.Misc;

namespace QuareTix.GeoTSol
{
  /// <summary>
  /// A Usercontrol that will be one of the pages of the main form. 
  /// </summary>
  public class AbstractPageView : UserControl, IAbstractPageView
  {
    /// <summary>
    /// Starts true in the constructor; only SuspendEvents and ResumeEvents change it, so handlers
    /// in derived pages can check EventsAllowed to skip work.
    /// </summary>
    private bool _eventsAllowed;
    private IContainer components;

    protected Panel HeaderPanel;
    protected Label HeaderLabel;

    /// <summary>
    /// The caption of the page is shown in the upper left corner of the control
    /// </summary>
    public string Caption
    {
      // Write-only; setting it before InitializeComponent has run would fail because HeaderLabel
      // is still null.
      set
      {
        this.HeaderLabel.Text = value;
      }
    }

    /// <summary>
    /// The user control itself is returned by this property,
    /// allows for the page to be part of other control hierarchies.
    /// </summary>
    public UserControl Display
    {
      get { return this; }
    }

    /// <summary>
    /// Tries to set focus to an intuitive control at the beginning of the page.
    /// </summary>
    public virtual void SetFocusedControl()
    {
      // Find the first group box or table layout panel and focus it
      foreach (Control ctl in Controls)
        if (ctl is UltraGroupBox || ctl is TableLayoutPanel)
        {
          // Only the first matching child in Controls order gets focus, so z-order decides which
          // box is chosen; if none matches, focus stays where it was.
          ctl.Focus();
          break;
        }
    }

    /// <summary>
    /// returns whether event handling is permitted or not
    /// </summary>
    protected bool EventsAllowed
    {
      get { return this._eventsAllowed; }
      // Private setter keeps the flag changeable only through SuspendEvents and ResumeEvents.
      private set { this._eventsAllowed = value; }
    }

    protected AbstractPageView()
    {
      this.EventsAllowed = true;
      this.InitializeComponent();
      // Set after InitializeComponent so this fixed position overrides the location loaded from
      // resources.
      this.HeaderLabel.Location = new Point(10, 10);
    }

    private void AbstractPageView_Load(Object sender, EventArgs e)
    {
      // Runs at Load, after derived constructors, so children added by derived pages get the
      // input-area colour too.
      GuiConfigurator.ConfigureParentWithChildren(this, Settings.Default.ColorInputArea);
      this.BackColor = Settings.Default.ColorInputArea;
    }

    /// <summary>
    /// turns off the events of this page
    /// </summary>
    public void SuspendEvents()
    {
      // Not counted: two suspends are undone by a single resume.
      this.EventsAllowed = false;
    }

    /// <summary>
    /// turns on the events of this page
    /// </summary>
    public void ResumeEvents()
    {
      this.EventsAllowed = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AbstractPageView));
      HeaderPanel = new Panel();
      HeaderLabel = new Label();
      HeaderPanel.SuspendLayout();
      SuspendLayout();
      // 
      // HeaderPanel
      // 
      HeaderPanel.BackColor = Color.Transparent;
      HeaderPanel.Controls.Add(HeaderLabel);
      resources.ApplyResources(HeaderPanel, "HeaderPanel");
      HeaderPanel.Name = "HeaderPanel";
      // 
      // HeaderLabel
      // 
      resources.ApplyResources(HeaderLabel, "HeaderLabel");
      HeaderLabel.Name = "HeaderLabel";
      // 
      // AbstractPageView
      // 
      AutoScaleMode = AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      BackColor = SystemColors.Control;
      Controls.Add(HeaderPanel);
      DoubleBuffered = true;
      Name = "AbstractPageView";
      Load += new EventHandler(this.AbstractPageView_Load);
      HeaderPanel.ResumeLayout(false);
      HeaderPanel.PerformLayout();
      ResumeLayout(false);

    }
  }
}
