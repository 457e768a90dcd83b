/*
 * A Windows Forms page where the user picks a heat source for the system and which consumers take
 * photovoltaic power. User changes flow back to the presenter: the four source radio buttons go
 * through ConfigureControls, and the four PV checkboxes go through cb_CheckedChanged. The
 * presenter pushes state in through the Quelle, PV and SetCurrentSystem members. Quelle's setter
 * brackets its updates with SuspendEvents and ResumeEvents, which pair with the EventsAllowed
 * checks in both handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol
{
	public class AnlagenauswahlPageView : AbstractPageView, IAnlagenauswahlPageView
	{
		/// <summary>
		/// Stays null until SetPresenter runs, and the handlers use it without a null check, so
		/// SetPresenter must be called before any user interaction.
		/// </summary>
		private AnlagenauswahlPagePresenter presenter;
		IContainer components;

        #region SYSTEMART

        protected internal RadioButton RB_Quelle_Luft;
        protected internal RadioButton RB_Quelle_ErdwaermeSonden;

        #endregion SYSTEMART

        private UltraGroupBox ugbSystemart;
        private Label lblSystem;
        private Label lblSystemName;
        private TableLayoutPanel tlpSystemart;
        protected internal RadioButton RB_Quelle_Grundwasser;
        protected internal RadioButton RB_Quelle_Erdkollektoren;
        private UltraGroupBox ugbImageSystemart;
        private PictureBox pbCurrentSystem;
        private UltraButton btn_Systemauswahl;
        private UltraButton DEBUG_Gen_Rep;

        #region PHOTOVOLTAIK

        private UltraGroupBox ugbPhotovoltaik;
        private CheckBox cbPvSolarkreispumpe;
        private CheckBox cbPvQuellenpumpen;
        private CheckBox cbPvHeizstab;
        private CheckBox cbPvWp;

        #endregion PHOTOVOLTAIK

        private TableLayoutPanel tlpPV;

        public AnlagenauswahlPageView()
		{
			this.InitializeComponent();
		}
		public void SetPresenter(AnlagenauswahlPagePresenter presenter)
		{
			this.presenter = presenter;
		}

		/// <summary>
		/// Shared CheckedChanged handler for all four source radio buttons. Switching sources
		/// raises the event on the button being unchecked and on the one being checked, so the
		/// Checked test makes the presenter hear about each switch only once.
		/// </summary>
		void ConfigureControls(object sender, EventArgs e)
		{
			if (!this.EventsAllowed)
				return;

			if ((sender as RadioButton).Checked)
				this.presenter.WaermequelleChanged();
		}

		/// <summary>
		/// Die aktuelle Systemkarte setzen.
		/// </summary>
		public void SetCurrentSystem(Bitmap bitmap, string visibleSystemName)
		{
            this.lblSystem.Text = visibleSystemName;
			this.pbCurrentSystem.Image = bitmap;
		}

		/// <summary>
		/// Gets or sets the quelle.
		/// </summary>
		/// <value>
		/// The quelle.
		/// </value>
		public WaermequellenTyp Quelle
		{
			get
			{
                // Tested in a fixed order, with Luft as the fallback, so the getter returns Luft
                // when no button is checked.
                if (this.RB_Quelle_Erdkollektoren.Checked) return WaermequellenTyp.Kollektoren;
                if (this.RB_Quelle_ErdwaermeSonden.Checked) return WaermequellenTyp.Sonden;
				if (this.RB_Quelle_Grundwasser.Checked) return WaermequellenTyp.Grundwasser;
                return WaermequellenTyp.Luft;
			}
			set
			{
				this.SuspendEvents();

                // Each button is compared on its own. A value matching none of the four leaves
                // every button unchecked, and the getter then reads Luft.
                this.RB_Quelle_ErdwaermeSonden.Checked = (value == WaermequellenTyp.Sonden);
                this.RB_Quelle_Luft.Checked = (value == WaermequellenTyp.Luft);
                this.RB_Quelle_Erdkollektoren.Checked = (value == WaermequellenTyp.Kollektoren);
                this.RB_Quelle_Grundwasser.Checked = (value == WaermequellenTyp.Grundwasser);

				this.ResumeEvents();
			}
		}

        private void btn_SelectSystem(object sender, EventArgs e)
        {
            this.presenter.SelectSystemRequest();

        }

        private void btn_DEBUG_GenReps(object sender, EventArgs e)
        {
            this.presenter.DEBUG_GenerateReportsRequest();
        }

        /// <summary>
        /// Methode verbergt den DEBUG-Gen_Rep-Button, falls das Programm nicht im Debug-Modus ist.
        /// </summary>
        private void V_Load(object sender, EventArgs e)
        {
            // Runs after InitializeComponent has applied the resources, so this fixed 120 by 60
            // size overrides the one from resources.
            this.DEBUG_Gen_Rep.Size = new Size(120, 60);
            this.DEBUG_Gen_Rep.Visible = DebugMode.IsActive;
        }

        #region PHOTOVOLTAIK

        public bool PhotovoltaikFuerWaermepumpe
        {
            get { return  this.cbPvWp.Checked; }
            set { this.cbPvWp.Checked = value; }
        }

        public bool PhotovoltaikFuerHeizstab
        {
            get { return this.cbPvHeizstab.Checked; }
            set { this.cbPvHeizstab.Checked = value; }
        }

        public bool PhotovoltaikFuerQuellenseitigePumpen
        {
            get { return this.cbPvQuellenpumpen.Checked; }
            set { this.cbPvQuellenpumpen.Checked = value; }
        }

        public bool PhotovoltaikFuerSolarkreispumpe 
        {
            get { return this.cbPvSolarkreispumpe.Checked; } 
            set { this.cbPvSolarkreispumpe.Checked = value; } 
        }

        public bool PvSolarkreisEnabled
        {
            get
            {
                return this.cbPvSolarkreispumpe.Enabled;
            }
            set
            {
                // Disabling also unchecks the box. If it was checked, that raises
                // cb_CheckedChanged, which notifies the presenter when events are allowed.
                this.cbPvSolarkreispumpe.Enabled = value;
                if (!value)
                {
                    this.cbPvSolarkreispumpe.Checked = false;
                }
            }
        }

        public bool PvHeizstabEnabled
        {
            get
            {
                return this.cbPvHeizstab.Enabled;
            }
            set
            {
                this.cbPvHeizstab.Enabled = value;
                if (!value)
                {
                    this.cbPvHeizstab.Checked = false;
                }
            }
        }

        public bool PvQuellenpumpenEnabled
        {
            get
            {
                return this.cbPvQuellenpumpen.Enabled;
            }
            set
            {
                this.cbPvQuellenpumpen.Enabled = value;
                if (!value) 
                {
                    this.cbPvQuellenpumpen.Checked = false;
                }
            }
        }

        /// <summary>
        /// One handler for all four PV checkboxes. It passes no details, so the presenter has to
        /// read the current state back through the properties above.
        /// </summary>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            if (this.EventsAllowed)
            {
                this.presenter.PhotovoltaikChangedRequest();
            }
        }

        #endregion PHOTOVOLTAIK

        /// <summary>
        /// When disposing is true, disposes the components container if it exists, then lets the
        /// base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout, with texts and positions taken from resources. Sources occupy table
        /// columns Sonden 0, Kollektoren 1, Luft 2 and Grundwasser 3. The handlers for the radio
        /// buttons, checkboxes, buttons and Load are wired here. Each SetChildIndex call with index
        /// 0 moves that control to the front, so the last one called, ugbPhotovoltaik, ends up
        /// frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnlagenauswahlPageView));
            this.RB_Quelle_Luft = new System.Windows.Forms.RadioButton();
            this.RB_Quelle_ErdwaermeSonden = new System.Windows.Forms.RadioButton();
            this.ugbSystemart = new Infragistics.Win.Misc.UltraGroupBox();
            this.tlpSystemart = new System.Windows.Forms.TableLayoutPanel();
            this.RB_Quelle_Grundwasser = new System.Windows.Forms.RadioButton();
            this.RB_Quelle_Erdkollektoren = new System.Windows.Forms.RadioButton();
            this.lblSystem = new System.Windows.Forms.Label();
            this.lblSystemName = new System.Windows.Forms.Label();
            this.ugbImageSystemart = new Infragistics.Win.Misc.UltraGroupBox();
            this.DEBUG_Gen_Rep = new Infragistics.Win.Misc.UltraButton();
            this.btn_Systemauswahl = new Infragistics.Win.Misc.UltraButton();
            this.pbCurrentSystem = new System.Windows.Forms.PictureBox();
            this.ugbPhotovoltaik = new Infragistics.Win.Misc.UltraGroupBox();
            this.tlpPV = new System.Windows.Forms.TableLayoutPanel();
            this.cbPvWp = new System.Windows.Forms.CheckBox();
            this.cbPvSolarkreispumpe = new System.Windows.Forms.CheckBox();
            this.cbPvHeizstab = new System.Windows.Forms.CheckBox();
            this.cbPvQuellenpumpen = new System.Windows.Forms.CheckBox();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSystemart)).BeginInit();
            this.ugbSystemart.SuspendLayout();
            this.tlpSystemart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbImageSystemart)).BeginInit();
            this.ugbImageSystemart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPhotovoltaik)).BeginInit();
            this.ugbPhotovoltaik.SuspendLayout();
            this.tlpPV.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
            // 
            // RB_Quelle_Luft
            // 
            resources.ApplyResources(this.RB_Quelle_Luft, "RB_Quelle_Luft");
            this.RB_Quelle_Luft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RB_Quelle_Luft.ForeColor = System.Drawing.Color.Black;
            this.RB_Quelle_Luft.Name = "RB_Quelle_Luft";
            this.RB_Quelle_Luft.UseVisualStyleBackColor = true;
            this.RB_Quelle_Luft.CheckedChanged += new System.EventHandler(this.ConfigureControls);
            // 
            // RB_Quelle_ErdwaermeSonden
            // 
            resources.ApplyResources(this.RB_Quelle_ErdwaermeSonden, "RB_Quelle_ErdwaermeSonden");
            this.RB_Quelle_ErdwaermeSonden.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RB_Quelle_ErdwaermeSonden.ForeColor = System.Drawing.Color.Black;
            this.RB_Quelle_ErdwaermeSonden.Name = "RB_Quelle_ErdwaermeSonden";
            this.RB_Quelle_ErdwaermeSonden.UseVisualStyleBackColor = true;
            this.RB_Quelle_ErdwaermeSonden.CheckedChanged += new System.EventHandler(this.ConfigureControls);
            // 
            // ugbSystemart
            // 
            resources.ApplyResources(this.ugbSystemart, "ugbSystemart");
            this.ugbSystemart.Controls.Add(this.tlpSystemart);
            this.ugbSystemart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
            this.ugbSystemart.Name = "ugbSystemart";
            // 
            // tlpSystemart
            // 
            resources.ApplyResources(this.tlpSystemart, "tlpSystemart");
            this.tlpSystemart.Controls.Add(this.RB_Quelle_Grundwasser, 3, 0);
            this.tlpSystemart.Controls.Add(this.RB_Quelle_ErdwaermeSonden, 0, 0);
            this.tlpSystemart.Controls.Add(this.RB_Quelle_Erdkollektoren, 1, 0);
            this.tlpSystemart.Controls.Add(this.RB_Quelle_Luft, 2, 0);
            this.tlpSystemart.Name = "tlpSystemart";
            // 
            // RB_Quelle_Grundwasser
            // 
            resources.ApplyResources(this.RB_Quelle_Grundwasser, "RB_Quelle_Grundwasser");
            this.RB_Quelle_Grundwasser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RB_Quelle_Grundwasser.ForeColor = System.Drawing.Color.Black;
            this.RB_Quelle_Grundwasser.Name = "RB_Quelle_Grundwasser";
            this.RB_Quelle_Grundwasser.UseVisualStyleBackColor = true;
            this.RB_Quelle_Grundwasser.CheckedChanged += new System.EventHandler(this.ConfigureControls);
            // 
            // RB_Quelle_Erdkollektoren
            // 
            resources.ApplyResources(this.RB_Quelle_Erdkollektoren, "RB_Quelle_Erdkollektoren");
            this.RB_Quelle_Erdkollektoren.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RB_Quelle_Erdkollektoren.ForeColor = System.Drawing.Color.Black;
            this.RB_Quelle_Erdkollektoren.Name = "RB_Quelle_Erdkollektoren";
            this.RB_Quelle_Erdkollektoren.UseVisualStyleBackColor = true;
            this.RB_Quelle_Erdkollektoren.CheckedChanged += new System.EventHandler(this.ConfigureControls);
            // 
            // lblSystem
            // 
            resources.ApplyResources(this.lblSystem, "lblSystem");
            this.lblSystem.Name = "lblSystem";
            // 
            // lblSystemName
            // 
            resources.ApplyResources(this.lblSystemName, "lblSystemName");
            this.lblSystemName.Name = "lblSystemName";
            // 
            // ugbImageSystemart
            // 
            resources.ApplyResources(this.ugbImageSystemart, "ugbImageSystemart");
            this.ugbImageSystemart.Controls.Add(this.DEBUG_Gen_Rep);
            this.ugbImageSystemart.Controls.Add(this.btn_Systemauswahl);
            this.ugbImageSystemart.Controls.Add(this.pbCurrentSystem);
            this.ugbImageSystemart.Controls.Add(this.lblSystemName);
            this.ugbImageSystemart.Controls.Add(this.lblSystem);
            this.ugbImageSystemart.Name = "ugbImageSystemart";
            // 
            // DEBUG_Gen_Rep
            // 
            resources.ApplyResources(this.DEBUG_Gen_Rep, "DEBUG_Gen_Rep");
            this.DEBUG_Gen_Rep.Name = "DEBUG_Gen_Rep";
            this.DEBUG_Gen_Rep.Click += new System.EventHandler(this.btn_DEBUG_GenReps);
            // 
            // btn_Systemauswahl
            // 
            resources.ApplyResources(this.btn_Systemauswahl, "btn_Systemauswahl");
            this.btn_Systemauswahl.Name = "btn_Systemauswahl";
            this.btn_Systemauswahl.Click += new System.EventHandler(this.btn_SelectSystem);
            // 
            // pbCurrentSystem
            // 
            resources.ApplyResources(this.pbCurrentSystem, "pbCurrentSystem");
            this.pbCurrentSystem.Name = "pbCurrentSystem";
            this.pbCurrentSystem.TabStop = false;
            // 
            // ugbPhotovoltaik
            // 
            resources.ApplyResources(this.ugbPhotovoltaik, "ugbPhotovoltaik");
            this.ugbPhotovoltaik.Controls.Add(this.tlpPV);
            this.ugbPhotovoltaik.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
            this.ugbPhotovoltaik.Name = "ugbPhotovoltaik";
            // 
            // tlpPV
            // 
            resources.ApplyResources(this.tlpPV, "tlpPV");
            this.tlpPV.Controls.Add(this.cbPvWp, 0, 0);
            this.tlpPV.Controls.Add(this.cbPvSolarkreispumpe, 3, 0);
            this.tlpPV.Controls.Add(this.cbPvHeizstab, 1, 0);
            this.tlpPV.Controls.Add(this.cbPvQuellenpumpen, 2, 0);
            this.tlpPV.Name = "tlpPV";
            // 
            // cbPvWp
            // 
            resources.ApplyResources(this.cbPvWp, "cbPvWp");
            this.cbPvWp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPvWp.ForeColor = System.Drawing.Color.Black;
            this.cbPvWp.Name = "cbPvWp";
            this.cbPvWp.UseVisualStyleBackColor = true;
            this.cbPvWp.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // cbPvSolarkreispumpe
            // 
            resources.ApplyResources(this.cbPvSolarkreispumpe, "cbPvSolarkreispumpe");
            this.cbPvSolarkreispumpe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPvSolarkreispumpe.ForeColor = System.Drawing.Color.Black;
            this.cbPvSolarkreispumpe.Name = "cbPvSolarkreispumpe";
            this.cbPvSolarkreispumpe.UseVisualStyleBackColor = true;
            this.cbPvSolarkreispumpe.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // cbPvHeizstab
            // 
            resources.ApplyResources(this.cbPvHeizstab, "cbPvHeizstab");
            this.cbPvHeizstab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPvHeizstab.ForeColor = System.Drawing.Color.Black;
            this.cbPvHeizstab.Name = "cbPvHeizstab";
            this.cbPvHeizstab.UseVisualStyleBackColor = true;
            this.cbPvHeizstab.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // cbPvQuellenpumpen
            // 
            resources.ApplyResources(this.cbPvQuellenpumpen, "cbPvQuellenpumpen");
            this.cbPvQuellenpumpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPvQuellenpumpen.ForeColor = System.Drawing.Color.Black;
            this.cbPvQuellenpumpen.Name = "cbPvQuellenpumpen";
            this.cbPvQuellenpumpen.UseVisualStyleBackColor = true;
            this.cbPvQuellenpumpen.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // AnlagenauswahlPageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ugbPhotovoltaik);
            this.Controls.Add(this.ugbImageSystemart);
            this.Controls.Add(this.ugbSystemart);
            resources.ApplyResources(this, "$this");
            this.Name = "AnlagenauswahlPageView";
            this.Tag = "HP_Page_Anlagenauswahl";
            this.Load += new System.EventHandler(this.V_Load);
            this.Controls.SetChildIndex(this.ugbSystemart, 0);
            this.Controls.SetChildIndex(this.ugbImageSystemart, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.ugbPhotovoltaik, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSystemart)).EndInit();
            this.ugbSystemart.ResumeLayout(false);
            this.tlpSystemart.ResumeLayout(false);
            this.tlpSystemart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbImageSystemart)).EndInit();
            this.ugbImageSystemart.ResumeLayout(false);
            this.ugbImageSystemart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPhotovoltaik)).EndInit();
            this.ugbPhotovoltaik.ResumeLayout(false);
            this.tlpPV.ResumeLayout(false);
            this.tlpPV.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
