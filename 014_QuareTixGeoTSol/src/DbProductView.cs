/*
 * A WinForms dialog that shows product pages as tabs and passes each button press to a
 * DbProductPresenter. The presenter must be set with SetPresenter before the form loads, because
 * the Load handler calls it. The presenter then drives the form through the IDbProductView
 * members.
 */
using System;
using System.Drawing;
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol
{
	public class DbProductView : System.Windows.Forms.Form, IDbProductView
	{
        /// <summary>
        /// Null until SetPresenter runs, and Load and both button handlers use it.
        /// </summary>
        private DbProductPresenter _presenter;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel ButtonTable;
		private Infragistics.Win.Misc.UltraButton CancelButton;
		private Infragistics.Win.Misc.UltraButton CloseButton;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl DbProduktGenericTabControl;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage2;

		public DbProductView()
		{
			InitializeComponent();

			GuiConfigurator.ConfigureParentWithChildren(this);
		}
        #region View
        private void DbProductView_Load(object sender, System.EventArgs e)
        {
            // Runs when the form loads, so the presenter can add pages and set the title.
            _presenter.ViewOpeningRequest();
        }

        #region IDbProductView Members
        public void SetEditableState(bool editable)
        {
            // When editable, CloseButton shows the cancel text and CancelButton is shown. When
            // read-only, only a close button remains.
            CloseButton.Text = editable ? Deklarationen.Properties.Resources.RS_Cancel : Deklarationen.Properties.Resources.RS_Close;
            CancelButton.Visible = editable;
        }
        public void SetPresenter(DbProductPresenter presenter)
        {
            _presenter = presenter;
        }
        public void ViewClose()
        {
            Close();
        }
        public string FormTitle { set { this.Text = value; } }
        public void AddPage(UserControl page)
        {
            SuspendLayout();
            // Adds a tab with a null key and the page's Text as caption, then places the page in
            // it. Layout stays suspended until ResumeLayout(true), so docking settles in one pass.
            DbProduktGenericTabControl.Tabs.Add(null, page.Text).TabPage.Controls.Add(page);
            page.Dock = DockStyle.Fill;
            page.PerformLayout();
            ResumeLayout(true);
        }

        #endregion

        #endregion
        #region Widget events

        /// <summary>
        /// InitializeComponent wires this to CloseButton, which requests a cancel close.
        /// </summary>
        private void QuitButton_Click(object c, System.EventArgs d)
		{
            _presenter.ViewCloseCancelRequest();
		}

		/// <summary>
		/// InitializeComponent wires this to CancelButton, which requests an OK close.
		/// </summary>
		private void OkButton_Click(object c, System.EventArgs d)
		{
            _presenter.ViewCloseOkRequest();
		}

		#endregion

		private void DbProductView_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			HelpStarter.ShowHelp(HelpIDs.GetUrl(HelpIDs.GeoTSol_Database_SelectProductFrame));
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbProductView));
			this.ButtonTable = new System.Windows.Forms.TableLayoutPanel();
			this.CancelButton = new Infragistics.Win.Misc.UltraButton();
			this.CloseButton = new Infragistics.Win.Misc.UltraButton();
			this.DbProduktGenericTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ButtonTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DbProduktGenericTabControl)).BeginInit();
			this.DbProduktGenericTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonTable
			// 
			resources.ApplyResources(this.ButtonTable, "ButtonTable");
			this.ButtonTable.Controls.Add(this.CancelButton, 1, 0);
			this.ButtonTable.Controls.Add(this.CloseButton, 3, 0);
			this.ButtonTable.Name = "ButtonTable";
			// 
			// CancelButton
			// 
			this.CancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.QuitButton_Click);
			// 
			// DbProduktGenericTabControl
			// 
			resources.ApplyResources(this.DbProduktGenericTabControl, "DbProduktGenericTabControl");
			this.DbProduktGenericTabControl.Controls.Add(this.ultraTabSharedControlsPage2);
			this.DbProduktGenericTabControl.Name = "DbProduktGenericTabControl";
			this.DbProduktGenericTabControl.SharedControlsPage = this.ultraTabSharedControlsPage2;
			this.DbProduktGenericTabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixedSize;
			// 
			// ultraTabSharedControlsPage2
			// 
			resources.ApplyResources(this.ultraTabSharedControlsPage2, "ultraTabSharedControlsPage2");
			this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
			// 
			// DbProductView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.DbProduktGenericTabControl);
			this.Controls.Add(this.ButtonTable);
			this.Name = "DbProductView";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.DbProductView_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DbProductView_HelpRequested);
			this.ButtonTable.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DbProduktGenericTabControl)).EndInit();
			this.DbProduktGenericTabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
