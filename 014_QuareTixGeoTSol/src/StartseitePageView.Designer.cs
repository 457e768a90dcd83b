using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;

namespace QuareTix.GeoTSol
{
  partial class StartseitePageView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    private UltraLabel lblHeadline;
    private UltraGroupBox ultraGroupBox1;
    private UltraPictureBox picLogo;
    private UltraLabel lblLeftToday;
    private UltraLabel lblRightToday;
    private ToolTip tip;
    private TableLayoutPanel tlp;
    private LinkLabel LinkLabelWebsite;
    private LinkLabel LinkLabelRegistration;
    private LinkLabel HelpLink;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartseitePageView));
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
      this.LinkLabelWebsite = new System.Windows.Forms.LinkLabel();
      this.LinkLabelRegistration = new System.Windows.Forms.LinkLabel();
      this.HelpLink = new System.Windows.Forms.LinkLabel();
      this.tlp = new System.Windows.Forms.TableLayoutPanel();
      this.lblLeftToday = new Infragistics.Win.Misc.UltraLabel();
      this.lblRightToday = new Infragistics.Win.Misc.UltraLabel();
      this.lblHeadline = new Infragistics.Win.Misc.UltraLabel();
      this.picLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
      this.tip = new System.Windows.Forms.ToolTip(this.components);
      this.HeaderPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
      this.ultraGroupBox1.SuspendLayout();
      this.tlp.SuspendLayout();
      this.SuspendLayout();
      // 
      // HeaderPanel
      // 
      this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
      // 
      // HeaderLabel
      // 
      resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
      this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
      // 
      // ultraGroupBox1
      // 
      resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
      this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLinked;
      this.ultraGroupBox1.Controls.Add(this.LinkLabelWebsite);
      this.ultraGroupBox1.Controls.Add(this.LinkLabelRegistration);
      this.ultraGroupBox1.Controls.Add(this.HelpLink);
      this.ultraGroupBox1.Controls.Add(this.tlp);
      this.ultraGroupBox1.Controls.Add(this.picLogo);
      this.ultraGroupBox1.Name = "ultraGroupBox1";
      // 
      // LinkLabelWebsite
      // 
      this.LinkLabelWebsite.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this.LinkLabelWebsite, "LinkLabelWebsite");
      this.LinkLabelWebsite.Cursor = System.Windows.Forms.Cursors.Hand;
      this.LinkLabelWebsite.Image = global::QuareTix.GeoTSol.Properties.Resources.linkpfeil_willkomenseite;
      this.LinkLabelWebsite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.LinkLabelWebsite.LinkColor = System.Drawing.SystemColors.ControlText;
      this.LinkLabelWebsite.Name = "LinkLabelWebsite";
      this.LinkLabelWebsite.TabStop = true;
      this.LinkLabelWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelWebsite_LinkClicked);
      // 
      // LinkLabelRegistration
      // 
      this.LinkLabelRegistration.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this.LinkLabelRegistration, "LinkLabelRegistration");
      this.LinkLabelRegistration.Cursor = System.Windows.Forms.Cursors.Hand;
      this.LinkLabelRegistration.Image = global::QuareTix.GeoTSol.Properties.Resources.linkpfeil_willkomenseite;
      this.LinkLabelRegistration.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.LinkLabelRegistration.LinkColor = System.Drawing.SystemColors.ControlText;
      this.LinkLabelRegistration.Name = "LinkLabelRegistration";
      this.LinkLabelRegistration.TabStop = true;
      this.LinkLabelRegistration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelLInkClicked);
      // 
      // HelpLink
      // 
      this.HelpLink.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this.HelpLink, "HelpLink");
      this.HelpLink.Cursor = System.Windows.Forms.Cursors.Hand;
      this.HelpLink.Image = global::QuareTix.GeoTSol.Properties.Resources.linkpfeil_willkomenseite;
      this.HelpLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.HelpLink.LinkColor = System.Drawing.SystemColors.ControlText;
      this.HelpLink.Name = "HelpLink";
      this.HelpLink.TabStop = true;
      this.HelpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpLink_LinkClicked);
      // 
      // tlp
      // 
      resources.ApplyResources(this.tlp, "tlp");
      this.tlp.Controls.Add(this.lblLeftToday, 0, 0);
      this.tlp.Controls.Add(this.lblRightToday, 0, 2);
      this.tlp.Controls.Add(this.lblHeadline, 0, 1);
      this.tlp.Name = "tlp";
      // 
      // lblLeftToday
      // 
      appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(223)))), ((int)(((byte)(244)))));
      appearance1.ForeColor = System.Drawing.Color.Black;
      resources.ApplyResources(appearance1.FontData, "appearance.FontData");
      resources.ApplyResources(appearance1, "appearance");
      appearance1.ForceApplyResources = "";
      this.lblLeftToday.Appearance = appearance1;
      resources.ApplyResources(this.lblLeftToday, "lblLeftToday");
      this.lblLeftToday.Name = "lblLeftToday";
      // 
      // lblRightToday
      // 
      appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(223)))), ((int)(((byte)(244)))));
      appearance3.ForeColor = System.Drawing.Color.Black;
      resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
      resources.ApplyResources(appearance3, "appearance3");
      appearance3.ForceApplyResources = "";
      this.lblRightToday.Appearance = appearance3;
      resources.ApplyResources(this.lblRightToday, "lblRightToday");
      this.lblRightToday.Name = "lblRightToday";
      // 
      // lblHeadline
      // 
      appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(223)))), ((int)(((byte)(244)))));
      appearance2.ForeColor = System.Drawing.Color.Black;
      resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
      resources.ApplyResources(appearance2, "appearance2");
      appearance2.ForceApplyResources = "";
      this.lblHeadline.Appearance = appearance2;
      resources.ApplyResources(this.lblHeadline, "lblHeadline");
      this.lblHeadline.Name = "lblHeadline";
      // 
      // picLogo
      // 
      resources.ApplyResources(this.picLogo, "picLogo");
      this.picLogo.BackColor = System.Drawing.Color.Transparent;
      this.picLogo.BorderShadowColor = System.Drawing.Color.Empty;
      this.picLogo.BorderShadowDepth = ((byte)(0));
      this.picLogo.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.picLogo.Image = ((object)(resources.GetObject("picLogo.Image")));
      this.picLogo.Name = "picLogo";
      this.picLogo.ScaleImage = Infragistics.Win.ScaleImage.Never;
      // 
      // StartseitePageView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.ultraGroupBox1);
      this.Name = "StartseitePageView";
      this.Tag = "TAG: $this";
      this.Load += new System.EventHandler(this.StartseitePageView_Load);
      this.Controls.SetChildIndex(this.HeaderPanel, 0);
      this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
      this.HeaderPanel.ResumeLayout(false);
      this.HeaderPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
      this.ultraGroupBox1.ResumeLayout(false);
      this.ultraGroupBox1.PerformLayout();
      this.tlp.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
