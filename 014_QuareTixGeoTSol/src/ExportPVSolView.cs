/*
 * Windows Forms dialog that shows one check box per ExportPVsolDataSeries flag plus an export
 * button. It holds no export logic: Load, every CheckedChanged and the button click are forwarded
 * to the presenter. That presenter must be attached through SetPresenter before the form loads.
 * The presenter writes the selection, enable states and energy captions through the
 * IExportPVSolView members and reads the selection back as a fresh snapshot.
 */
namespace QuareTix.GeoTSol
{
    using QuareTix.GeoTSol.Properties;
    using Infragistics.Win;
    using Infragistics.Win.FormattedLinkLabel;
    using System;
    using System.Windows.Forms;

    public class ExportPVSolView : Form, IExportPVSolView
    {
        #region Member Variables

        ExportPVSolPresenter m_presenter;
        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate pairs; zero means no update is in progress.
        /// </summary>
        private int m_suspenderCount = 0;
        private System.ComponentModel.IContainer components;
        private UltraFormattedLinkLabel linkLabelIndirectEmissionsFactors;
        private TableLayoutPanel tableLayoutPanelEdited;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkWaermepumpe;
        private Infragistics.Win.Misc.UltraLabel ultraLabelDatensaetze;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkHeizstab;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkQuellenpumpe;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSolarkreispumpe;
        private Infragistics.Win.Misc.UltraButton btnExport;
        private Infragistics.Win.Misc.UltraLabel ultraLabelExportiereEnergieAus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkHaushaltsVerbrauch;

        #endregion

        public ExportPVSolView()
            : base()
        {
            m_suspenderCount = 0;

            BeginUpdate();
            InitializeComponent();

            GuiConfigurator.ConfigureParentWithChildren(this);

            this.ultraLabelDatensaetze.Font = GuiConfigurator.BoldFont;
            this.ultraLabel1.Font = GuiConfigurator.BoldFont;
            this.ultraLabelDatensaetze.ForeColor = Settings.Default.ColorGrpCaption;
            this.ultraLabel1.ForeColor = Settings.Default.ColorGrpCaption;
            this.ultraLabelExportiereEnergieAus.ForeColor = Settings.Default.ColorGrpCaption;
            // The household consumption label and check box are visible only in debug mode.
            this.ultraLabelExportiereEnergieAus.Visible = DebugMode.IsActive;
            this.chkHaushaltsVerbrauch.Visible = DebugMode.IsActive;

            EndUpdate();
        }

        private void BeginUpdate()
        {
            ++m_suspenderCount;
        }

        /// <summary>
        /// True once every BeginUpdate has been matched by an EndUpdate.
        /// </summary>
        private bool IsEndUpdateNeeded
        {
            get { return m_suspenderCount == 0; }
        }

        private void EndUpdate()
        {
            --m_suspenderCount;
        }

        #region IExportView Members

        public void SetPresenter(ExportPVSolPresenter presenter)
        {
            m_presenter = presenter;
        }

        /// <summary>
        /// Gives the presenter this form as the owner of its file dialog.
        /// </summary>
        public IWin32Window AsIWin32Window
        {
            get { return this; }
        }

        public ExportPVsolDataSeries DataSeries
        {
            // Builds a new object from the check boxes on every read, so changing the returned
            // object leaves the dialog unchanged.
            get
            {
                return new ExportPVsolDataSeries
                {
                    Quellenpumpe = this.chkQuellenpumpe.Checked,
                    Heizstab = this.chkHeizstab.Checked,
                    Waermepumpe = this.chkWaermepumpe.Checked,
                    Solarkreispumpe = this.chkSolarkreispumpe.Checked,
                    PVHaushaltsVerbrauch = this.chkHaushaltsVerbrauch.Checked
                };
            }
            // Each box whose state changes raises CheckedChanged, which calls
            // SelectionChangedRequest. The BeginUpdate/EndUpdate pair only moves the counter and
            // does not hold these calls back.
            set
            {
                BeginUpdate();

                this.chkWaermepumpe.Checked = value.Waermepumpe;
                this.chkHeizstab.Checked = value.Heizstab;
                this.chkQuellenpumpe.Checked = value.Quellenpumpe;
                this.chkSolarkreispumpe.Checked = value.Solarkreispumpe;
                this.chkHaushaltsVerbrauch.Checked = value.PVHaushaltsVerbrauch;

                EndUpdate();
            }
        }

        /// <summary>
        /// These setters change only Enabled, never Checked; the presenter unchecks unavailable
        /// items itself.
        /// </summary>
        public bool EnableHeizstabExport
        {
            set
            {
                this.chkHeizstab.Enabled = value;
            }
        }

        public bool EnableQuellenpumpeExport
        {
            set
            {
                this.chkQuellenpumpe.Enabled = value;
            }
        }

        public bool EnableSolarkreispumpeExport
        {
            set
            {
                this.chkSolarkreispumpe.Enabled = value;
            }
        }

        public bool EnablePVHaushaltsverbrauchExport
        {
            set
            {
                this.chkHaushaltsVerbrauch.Enabled = value;
            }
        }

        public bool EnableExportButton
        {
            set
            {
                this.btnExport.Enabled = value;
            }
        }

        /// <summary>
        /// Appends the value in parentheses to the current caption rather than replacing it. A
        /// caption X given value V becomes "X (V)", and a second assignment adds a second
        /// parenthesised value.
        /// </summary>
        public string HeizstabEnergie
        {
            set
            {
                this.chkHeizstab.Text += " (" + value + ")";
            }
        }

        public string QuellenpumpeEnergie
        {
            set
            {
                this.chkQuellenpumpe.Text += " (" + value + ")";
            }
        }

        public string SolarkreispumpeEnergie
        {
            set
            {
                this.chkSolarkreispumpe.Text += " (" + value + ")";
            }
        }

        public string WaermepumpeEnergie
        {
            set
            {
                this.chkWaermepumpe.Text += " (" + value + ")";
            }
        }

        public string PVHaushaltsEnergie
        {
            set
            {
                this.chkHaushaltsVerbrauch.Text += " (" + value + ")";
            }
        }

        #endregion

        #region Component Event Handlers

        /// <summary>
        /// Saves the selection and closes the form through the presenter.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            m_presenter.CloseViewRequest();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            m_presenter.OpenViewRequest();
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            m_presenter.SelectionChangedRequest();
        }

        private void OnExportClicked(object sender, EventArgs e)
        {
            m_presenter.ExportRequest();
        }

        /// <summary>
        /// Opens the help page registered for the export dialog's help ID.
        /// </summary>
        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpStarter.ShowHelp(HelpIDs.GetUrl(QuareTix.GeoTSol.Base.ConstStrings.ProductHelpExportPVSolId));
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their texts and layout from the form's resources.
        /// Controls are placed in the table by (column, row), and all five check boxes share
        /// OnSelectionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportPVSolView));
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            this.linkLabelIndirectEmissionsFactors = new UltraFormattedLinkLabel();
            this.chkWaermepumpe = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabelDatensaetze = new Infragistics.Win.Misc.UltraLabel();
            this.tableLayoutPanelEdited = new System.Windows.Forms.TableLayoutPanel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.chkHeizstab = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkQuellenpumpe = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkSolarkreispumpe = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnExport = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabelExportiereEnergieAus = new Infragistics.Win.Misc.UltraLabel();
            this.chkHaushaltsVerbrauch = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.chkWaermepumpe)).BeginInit();
            this.tableLayoutPanelEdited.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHeizstab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkQuellenpumpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSolarkreispumpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHaushaltsVerbrauch)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabelIndirectEmissionsFactors
            // 
            resources.ApplyResources(this.linkLabelIndirectEmissionsFactors, "linkLabelIndirectEmissionsFactors");
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.linkLabelIndirectEmissionsFactors.Appearance = appearance26;
            this.tableLayoutPanelEdited.SetColumnSpan(this.linkLabelIndirectEmissionsFactors, 4);
            this.linkLabelIndirectEmissionsFactors.Name = "linkLabelIndirectEmissionsFactors";
            this.linkLabelIndirectEmissionsFactors.TabStop = true;
            // 
            // chkWaermepumpe
            // 
            resources.ApplyResources(this.chkWaermepumpe, "chkWaermepumpe");
            this.chkWaermepumpe.Name = "chkWaermepumpe";
            this.chkWaermepumpe.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // ultraLabelDatensaetze
            // 
            resources.ApplyResources(this.ultraLabelDatensaetze, "ultraLabelDatensaetze");
            this.tableLayoutPanelEdited.SetColumnSpan(this.ultraLabelDatensaetze, 2);
            this.ultraLabelDatensaetze.Name = "ultraLabelDatensaetze";
            // 
            // tableLayoutPanelEdited
            // 
            resources.ApplyResources(this.tableLayoutPanelEdited, "tableLayoutPanelEdited");
            this.tableLayoutPanelEdited.Controls.Add(this.linkLabelIndirectEmissionsFactors, 0, 0);
            this.tableLayoutPanelEdited.Controls.Add(this.chkWaermepumpe, 1, 3);
            this.tableLayoutPanelEdited.Controls.Add(this.ultraLabelDatensaetze, 0, 2);
            this.tableLayoutPanelEdited.Controls.Add(this.ultraLabel1, 0, 6);
            this.tableLayoutPanelEdited.Controls.Add(this.chkHeizstab, 1, 4);
            this.tableLayoutPanelEdited.Controls.Add(this.chkQuellenpumpe, 1, 5);
            this.tableLayoutPanelEdited.Controls.Add(this.chkSolarkreispumpe, 1, 7);
            this.tableLayoutPanelEdited.Controls.Add(this.btnExport, 3, 9);
            this.tableLayoutPanelEdited.Controls.Add(this.ultraLabelExportiereEnergieAus, 3, 2);
            this.tableLayoutPanelEdited.Controls.Add(this.chkHaushaltsVerbrauch, 3, 3);
            this.tableLayoutPanelEdited.Name = "tableLayoutPanelEdited";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.tableLayoutPanelEdited.SetColumnSpan(this.ultraLabel1, 2);
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // chkHeizstab
            // 
            resources.ApplyResources(this.chkHeizstab, "chkHeizstab");
            this.chkHeizstab.Name = "chkHeizstab";
            this.chkHeizstab.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // chkQuellenpumpe
            // 
            resources.ApplyResources(this.chkQuellenpumpe, "chkQuellenpumpe");
            this.chkQuellenpumpe.Name = "chkQuellenpumpe";
            this.chkQuellenpumpe.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // chkSolarkreispumpe
            // 
            resources.ApplyResources(this.chkSolarkreispumpe, "chkSolarkreispumpe");
            this.chkSolarkreispumpe.Name = "chkSolarkreispumpe";
            this.chkSolarkreispumpe.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.OnExportClicked);
            // 
            // ultraLabelExportiereEnergieAus
            // 
            resources.ApplyResources(this.ultraLabelExportiereEnergieAus, "ultraLabelExportiereEnergieAus");
            this.ultraLabelExportiereEnergieAus.Name = "ultraLabelExportiereEnergieAus";
            // 
            // chkHaushaltsVerbrauch
            // 
            resources.ApplyResources(this.chkHaushaltsVerbrauch, "chkHaushaltsVerbrauch");
            this.chkHaushaltsVerbrauch.Name = "chkHaushaltsVerbrauch";
            this.chkHaushaltsVerbrauch.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // ExportPVSolView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelEdited);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportPVSolView";
            this.ShowIcon = false;
            this.Tag = "380";
            this.Load += new System.EventHandler(this.OnLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.chkWaermepumpe)).EndInit();
            this.tableLayoutPanelEdited.ResumeLayout(false);
            this.tableLayoutPanelEdited.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHeizstab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkQuellenpumpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSolarkreispumpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHaushaltsVerbrauch)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Explicit interface members let the presenter close or hide the form through
        /// IExportPVSolView.
        /// </summary>
        void IExportPVSolView.Close()
        {
            this.Close();
        }

        void IExportPVSolView.Hide()
        {
            this.Hide();
        }
    }
}
