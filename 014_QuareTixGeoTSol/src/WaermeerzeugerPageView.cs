/*
 * Builds a WinForms page with two group boxes of labels, buttons and one text editor, and serves
 * as a passive view for a presenter. Button clicks and edits in the text editor are forwarded to
 * presenter methods, while the presenter pushes display strings back through write-only properties
 * that set label texts. SetPresenter has to be called before any of these events fire, since every
 * handler calls the stored presenter. EnableKessel and IsStandardKessel switch which parts of the
 * second group box the user can act on.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    public class WaermeerzeugerPageView : AbstractPageView, IWaermerzeugerPageView
    {
        /// <summary>
        /// Assigned only by SetPresenter; every click, key and edit handler below calls into it.
        /// </summary>
        private WaermeerzeugerPagePresenter presenter;
        private IContainer components;

        private Label LBL_AutoCad;
        private Label lbl_WPName;
        private Label lbl_WPArt;
        private Label label30;
        private Label label31;
        private Label lbl_WPProduzent;
        private Label lbl_WPNennheizleistung;
        protected internal Label LBL_WP_Unternehmen;
        private UltraGroupBox grpWaermepumpe;
        private UltraButton UltraButtonSearchWaermepumpe;
        private UltraButton btnWPProperty;
        private UltraGroupBox grpKessel;
        private UltraButton btnStandardKessel;
        private Label label77;
        private Label lbl_KesselUnternehmen;
        protected internal Label LBL_Kessel_Unternehmen;
        private Label lbl_KesselName;
        private Label lbl_KesselBauart;
        private Label lbl_KesselArt;
        private Label lbl_KesselLeistung;
        private UltraTextEditor txtKesselLeistung;
        private Label label35;
        private UltraButton btnSelectKessel;
        private Label label34;

        public WaermeerzeugerPageView()
        {
            //
            // Der Aufruf ist für den Windows Form-Designer erforderlich.
            //
            InitializeComponent();
        }

        #region IWaermerzeugerPageView Members

        public void SetPresenter(WaermeerzeugerPagePresenter presenter)
        {
            this.presenter = presenter;
        }

        private void UltraButtonSearchWaermepumpe_Click(object sender, EventArgs e)
        {
            presenter.SelectWaermepumpe();
        }

        /// <summary>
        /// Like the other write-only properties, this copies the string straight into a label's
        /// Text, so the view keeps no data besides its controls.
        /// </summary>
        public string WpUnternehmen
        {
            set { LBL_WP_Unternehmen.Text = value; }
        }

        public string WpProdukt
        {
            set { lbl_WPName.Text = value; }
        }

        public string WpNennheizleistung
        {
            set { lbl_WPNennheizleistung.Text = value; }
        }

        public string WpBauart
        {
            set { lbl_WPArt.Text = value; }
        }

        public string KesselUnternehmen
        {
            set { LBL_Kessel_Unternehmen.Text = value; }
        }

        public string KesselProdukt
        {
            set { lbl_KesselName.Text = value; }
        }

        public string KesselBauart
        {
            set { lbl_KesselArt.Text = value; }
        }

        /// <summary>
        /// Unlike the other properties this one can also be read, and it returns the raw, unparsed
        /// editor text.
        /// </summary>
        public string Kesselleistung
        {
            get { return txtKesselLeistung.Text; }
            set { txtKesselLeistung.Text = value; }
        }

        public string Kesselleistung_Unit
        {
            set { lbl_KesselLeistung.Text = value; }
        }

        /// <summary>
        /// Forwards the flag unchanged to GuiConfigurator, which sets the editor's visible error
        /// state.
        /// </summary>
        public bool Kesselleistung_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(txtKesselLeistung, value); }
        }

        private void btnWPProperty_Click(object sender, EventArgs e)
        {
            presenter.ShowWpProperties();
        }

        private void UltraButtonSearchKessel_Click(object sender, EventArgs e)
        {
            presenter.SelectKessel();
        }

        #endregion

        /// <summary>
        /// Instead of disabling controls, a transparent label is laid over the whole group box and
        /// shown when enabled is false. It is inset 3 pixels on each side, so a client area of 300
        /// by 200 gives a 294 by 194 overlay at (3,3). Position and size are recomputed on each
        /// call, so the overlay follows the box's current size. BringToFront keeps it above the
        /// other controls in the group box.
        /// </summary>
        public void EnableKessel(bool enabled)
        {
            label34.Location = new Point(3, 3);
            label34.Size = new Size(grpKessel.ClientRectangle.Width - 6, grpKessel.ClientRectangle.Height - 6);
            label34.Visible = !enabled;
            label34.BringToFront();
        }

        /// <summary>
        /// Exactly one input is active at a time: true enables typing the power value and disables
        /// the select button, and false does the reverse.
        /// </summary>
        public void IsStandardKessel(bool isStandard)
        {
            txtKesselLeistung.Enabled = isStandard;
            btnSelectKessel.Enabled = !isStandard;
        }


        private void btnSelectKessel_Click(object sender, EventArgs e)
        {
            presenter.SelectKessel();
        }

        /// <summary>
        /// Leaving the editor and pressing Return both raise DataChanged, so an edit is passed on
        /// either way. Pressing Return and then leaving the editor raises it twice.
        /// </summary>
        private void txtKesselLeistung_AfterExitEditMode(object sender, EventArgs e)
        {
            presenter.DataChanged();
        }

        private void KesselLeistung_ChangeHandler(object sender, EventArgs e)
        {
            presenter.DataChanged();
        }

        /// <summary>
        /// Only Return is acted on here. Other keys are left to the editor.
        /// </summary>
        private void txtKesselLeistung_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                presenter.DataChanged();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Release the component container before handing on to the base Dispose.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(WaermeerzeugerPageView));
            LBL_AutoCad = new System.Windows.Forms.Label();
            lbl_WPName = new System.Windows.Forms.Label();
            LBL_WP_Unternehmen = new System.Windows.Forms.Label();
            lbl_WPProduzent = new System.Windows.Forms.Label();
            lbl_WPArt = new System.Windows.Forms.Label();
            lbl_WPNennheizleistung = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label31 = new System.Windows.Forms.Label();
            grpWaermepumpe = new UltraGroupBox();
            btnWPProperty = new UltraButton();
            UltraButtonSearchWaermepumpe = new UltraButton();
            grpKessel = new UltraGroupBox();
            btnSelectKessel = new UltraButton();
            txtKesselLeistung = new UltraTextEditor();
            lbl_KesselLeistung = new System.Windows.Forms.Label();
            btnStandardKessel = new UltraButton();
            label77 = new System.Windows.Forms.Label();
            lbl_KesselUnternehmen = new System.Windows.Forms.Label();
            LBL_Kessel_Unternehmen = new System.Windows.Forms.Label();
            lbl_KesselName = new System.Windows.Forms.Label();
            lbl_KesselBauart = new System.Windows.Forms.Label();
            lbl_KesselArt = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            HeaderPanel.SuspendLayout();
            ((ISupportInitialize)(grpWaermepumpe)).BeginInit();
            grpWaermepumpe.SuspendLayout();
            ((ISupportInitialize)(grpKessel)).BeginInit();
            grpKessel.SuspendLayout();
            ((ISupportInitialize)(txtKesselLeistung)).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.BackColor = Color.FromArgb(245, 240, 227);
            resources.ApplyResources(HeaderPanel, "HeaderPanel");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(HeaderLabel, "HeaderLabel");
            HeaderLabel.ForeColor = Color.FromArgb(198, 132, 63);
            // 
            // LBL_AutoCad
            // 
            resources.ApplyResources(LBL_AutoCad, "LBL_AutoCad");
            LBL_AutoCad.ForeColor = Color.Black;
            LBL_AutoCad.Name = "LBL_AutoCad";
            // 
            // lbl_WPName
            // 
            resources.ApplyResources(lbl_WPName, "lbl_WPName");
            lbl_WPName.ForeColor = Color.Black;
            lbl_WPName.Name = "lbl_WPName";
            // 
            // LBL_WP_Unternehmen
            // 
            resources.ApplyResources(LBL_WP_Unternehmen, "LBL_WP_Unternehmen");
            LBL_WP_Unternehmen.ForeColor = Color.Black;
            LBL_WP_Unternehmen.Name = "LBL_WP_Unternehmen";
            // 
            // lbl_WPProduzent
            // 
            resources.ApplyResources(lbl_WPProduzent, "lbl_WPProduzent");
            lbl_WPProduzent.ForeColor = Color.Black;
            lbl_WPProduzent.Name = "lbl_WPProduzent";
            // 
            // lbl_WPArt
            // 
            resources.ApplyResources(lbl_WPArt, "lbl_WPArt");
            lbl_WPArt.ForeColor = Color.Black;
            lbl_WPArt.Name = "lbl_WPArt";
            // 
            // lbl_WPNennheizleistung
            // 
            resources.ApplyResources(lbl_WPNennheizleistung, "lbl_WPNennheizleistung");
            lbl_WPNennheizleistung.ForeColor = Color.Black;
            lbl_WPNennheizleistung.Name = "lbl_WPNennheizleistung";
            // 
            // label30
            // 
            resources.ApplyResources(label30, "label30");
            label30.ForeColor = Color.Black;
            label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(label31, "label31");
            label31.ForeColor = Color.Black;
            label31.Name = "label31";
            // 
            // grpWaermepumpe
            // 
            resources.ApplyResources(grpWaermepumpe, "grpWaermepumpe");
            grpWaermepumpe.Controls.Add(btnWPProperty);
            grpWaermepumpe.Controls.Add(UltraButtonSearchWaermepumpe);
            grpWaermepumpe.Controls.Add(label31);
            grpWaermepumpe.Controls.Add(LBL_AutoCad);
            grpWaermepumpe.Controls.Add(LBL_WP_Unternehmen);
            grpWaermepumpe.Controls.Add(label30);
            grpWaermepumpe.Controls.Add(lbl_WPArt);
            grpWaermepumpe.Controls.Add(lbl_WPName);
            grpWaermepumpe.Controls.Add(lbl_WPNennheizleistung);
            grpWaermepumpe.Controls.Add(lbl_WPProduzent);
            grpWaermepumpe.Name = "grpWaermepumpe";
            // 
            // btnWPProperty
            // 
            resources.ApplyResources(btnWPProperty, "btnWPProperty");
            btnWPProperty.ButtonStyle = UIElementButtonStyle.Button3D;
            btnWPProperty.Name = "btnWPProperty";
            btnWPProperty.Click += new EventHandler(btnWPProperty_Click);
            // 
            // UltraButtonSearchWaermepumpe
            // 
            resources.ApplyResources(UltraButtonSearchWaermepumpe, "UltraButtonSearchWaermepumpe");
            UltraButtonSearchWaermepumpe.ButtonStyle = UIElementButtonStyle.Button3D;
            UltraButtonSearchWaermepumpe.Name = "UltraButtonSearchWaermepumpe";
            UltraButtonSearchWaermepumpe.Click += new EventHandler(UltraButtonSearchWaermepumpe_Click);
            // 
            // grpKessel
            // 
            resources.ApplyResources(grpKessel, "grpKessel");
            grpKessel.Controls.Add(btnSelectKessel);
            grpKessel.Controls.Add(txtKesselLeistung);
            grpKessel.Controls.Add(lbl_KesselLeistung);
            grpKessel.Controls.Add(btnStandardKessel);
            grpKessel.Controls.Add(label77);
            grpKessel.Controls.Add(lbl_KesselUnternehmen);
            grpKessel.Controls.Add(LBL_Kessel_Unternehmen);
            grpKessel.Controls.Add(lbl_KesselBauart);
            grpKessel.Controls.Add(lbl_KesselArt);
            grpKessel.Controls.Add(lbl_KesselName);
            grpKessel.Controls.Add(label35);
            grpKessel.Controls.Add(label34);
            grpKessel.Name = "grpKessel";
            // 
            // btnSelectKessel
            // 
            resources.ApplyResources(btnSelectKessel, "btnSelectKessel");
            btnSelectKessel.ButtonStyle = UIElementButtonStyle.Button3D;
            btnSelectKessel.Name = "btnSelectKessel";
            btnSelectKessel.Click += new EventHandler(btnSelectKessel_Click);
            // 
            // txtKesselLeistung
            // 
            resources.ApplyResources(txtKesselLeistung, "txtKesselLeistung");
            txtKesselLeistung.Name = "txtKesselLeistung";
            txtKesselLeistung.AfterExitEditMode += new EventHandler(txtKesselLeistung_AfterExitEditMode);
            txtKesselLeistung.KeyDown += new KeyEventHandler(txtKesselLeistung_KeyDown);
            // 
            // lbl_KesselLeistung
            // 
            resources.ApplyResources(lbl_KesselLeistung, "lbl_KesselLeistung");
            lbl_KesselLeistung.Name = "lbl_KesselLeistung";
            // 
            // btnStandardKessel
            // 
            resources.ApplyResources(btnStandardKessel, "btnStandardKessel");
            btnStandardKessel.ButtonStyle = UIElementButtonStyle.Button3D;
            btnStandardKessel.Name = "btnStandardKessel";
            btnStandardKessel.Click += new EventHandler(UltraButtonSearchKessel_Click);
            // 
            // label77
            // 
            resources.ApplyResources(label77, "label77");
            label77.ForeColor = Color.Black;
            label77.Name = "label77";
            // 
            // lbl_KesselUnternehmen
            // 
            resources.ApplyResources(lbl_KesselUnternehmen, "lbl_KesselUnternehmen");
            lbl_KesselUnternehmen.ForeColor = Color.Black;
            lbl_KesselUnternehmen.Name = "lbl_KesselUnternehmen";
            // 
            // LBL_Kessel_Unternehmen
            // 
            resources.ApplyResources(LBL_Kessel_Unternehmen, "LBL_Kessel_Unternehmen");
            LBL_Kessel_Unternehmen.ForeColor = Color.Black;
            LBL_Kessel_Unternehmen.Name = "LBL_Kessel_Unternehmen";
            // 
            // lbl_KesselName
            // 
            resources.ApplyResources(lbl_KesselName, "lbl_KesselName");
            lbl_KesselName.ForeColor = Color.Black;
            lbl_KesselName.Name = "lbl_KesselName";
            // 
            // lbl_KesselBauart
            // 
            resources.ApplyResources(lbl_KesselBauart, "lbl_KesselBauart");
            lbl_KesselBauart.ForeColor = Color.Black;
            lbl_KesselBauart.Name = "lbl_KesselBauart";
            // 
            // lbl_KesselArt
            // 
            resources.ApplyResources(lbl_KesselArt, "lbl_KesselArt");
            lbl_KesselArt.ForeColor = Color.Black;
            lbl_KesselArt.Name = "lbl_KesselArt";
            // 
            // label35
            // 
            resources.ApplyResources(label35, "label35");
            label35.ForeColor = Color.Black;
            label35.Name = "label35";
            // 
            // label34
            // 
            resources.ApplyResources(label34, "label34");
            label34.BackColor = Color.Transparent;
            label34.Name = "label34";
            // 
            // WaermeerzeugerPageView
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(245, 240, 227);
            Controls.Add(grpKessel);
            Controls.Add(grpWaermepumpe);
            Name = "WaermeerzeugerPageView";
            Tag = "geotsol/pageview_waermepumpe#HeadlineWaermeerzeugerHeaderLabel";
            Controls.SetChildIndex(grpWaermepumpe, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(grpKessel, 0);
            HeaderPanel.ResumeLayout(false);
            HeaderPanel.PerformLayout();
            ((ISupportInitialize)(grpWaermepumpe)).EndInit();
            grpWaermepumpe.ResumeLayout(false);
            grpWaermepumpe.PerformLayout();
            ((ISupportInitialize)(grpKessel)).EndInit();
            grpKessel.ResumeLayout(false);
            grpKessel.PerformLayout();
            ((ISupportInitialize)(txtKesselLeistung)).EndInit();
            ResumeLayout(false);

        }
    }
}
