/*
 * A WinForms page that shows three storage slots, numbered 0 to 2, each in its own group box. It
 * lets a presenter fill in and read back each slot's volume and loss values, and mark either field
 * as invalid. The presenter drives the view through the index-based setters. User actions flow
 * back through presenter calls: choosing a storage unit, applying standard values, or committing
 * edited data. SetPresenter must be called before any button is clicked or any editor loses focus,
 * because every handler calls the presenter directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
namespace QuareTix.GeoTSol
{
	public class SpeicherPageView : AbstractPageView, ISpeicherPageView
	{
		/// <summary>
		/// Set only by SetPresenter; none of the handlers check it for null.
		/// </summary>
		private SpeicherPagePresenter presenter;

		private IContainer components;

		private UltraGroupBox GB_SP1;

		private UltraButton BTN_SP1_Ausw;

		private Label LBL__SP1_Hersteller;

		private Label LBL__Spx_Typ;

		protected internal Label LBL_SP1_Unternehmen;

		private Label LBL_SP1_Typ;

		private Label lbl_pit_typ;

		private Label LBL_SP1_Tit;

		private TableLayoutPanel tableLayoutPanel1;

		private UltraGroupBox GB_SP3;

		private UltraButton BTN_SP3_Ausw;

		private Label LBL__SP3_Hersteller;

		private Label LBL__Spx_Typ2;

		protected internal Label LBL_SP3_Unternehmen;

		private Label LBL_SP3_Typ;

		private Label lbl_pit_typ2;

		private Label LBL_SP3_Tit;

		private UltraGroupBox GB_SP2;

		private UltraButton BTN_SP2_Ausw;

		private Label LBL__SP2_Hersteller;

		private Label LBL__Spx_Typ3;

		protected internal Label LBL_SP2_Unternehmen;

		private Label LBL_SP2_Typ;

		private Label lbl_pit_typ3;

		private Label LBL1_SP2_Tit;

		private UltraButton BTN_SP1_Standard;

		private UltraButton BTN_SP3_Standard;

		private UltraButton BTN_SP2_Standard;

		private UltraTextEditor TB_SP1_Verlust;

		private Label LBL_SP1_Verlust;

		private UltraTextEditor TB_SP1_Volumen;

		private Label LBL_SP1_Volumen;

		private UltraTextEditor TB_SP3_Verlust;

		private Label LBL_SP3_Verlust;

		private UltraTextEditor TB_SP3_Volumen;

		private Label LBL_SP3_Volumen;

		private UltraTextEditor TB_SP2_Verlust;

		private Label LBL_SP2_Verlust;

		private UltraTextEditor TB_SP2_Volumen;

		private Label LBL_SP2_Volumen;


		public SpeicherPageView()
		{
			InitializeComponent();
		}

		public void SetPresenter(SpeicherPagePresenter presenter)
		{
			this.presenter = presenter;
		}

		/// <summary>
		/// Shows or hides slot nr and its table row. When isStandard is true, the volume and loss
		/// editors are enabled; when it is false, they are read-only for the user. Any nr outside 0
		/// to 2 throws.
		/// </summary>
		public void EnableSpeicher(int nr, bool enabled, bool isStandard)
		{
			switch (nr)
			{
			case 0:
				GB_SP1.Visible = enabled;
				// Height is reset to 0 in both cases. With Absolute sizing that collapses the row
				// of a hidden slot, so no gap remains; AutoSize ignores Height, so an enabled row
				// fits its group box again.
				tableLayoutPanel1.RowStyles[0].Height = 0f;
				tableLayoutPanel1.RowStyles[0].SizeType = (enabled ? SizeType.AutoSize : SizeType.Absolute);
				TB_SP1_Verlust.Enabled = isStandard;
				TB_SP1_Volumen.Enabled = isStandard;
				break;
			case 1:
				GB_SP2.Visible = enabled;
				tableLayoutPanel1.RowStyles[1].Height = 0f;
				tableLayoutPanel1.RowStyles[1].SizeType = (enabled ? SizeType.AutoSize : SizeType.Absolute);
				TB_SP2_Verlust.Enabled = isStandard;
				TB_SP2_Volumen.Enabled = isStandard;
				break;
			case 2:
				GB_SP3.Visible = enabled;
				tableLayoutPanel1.RowStyles[2].Height = 0f;
				tableLayoutPanel1.RowStyles[2].SizeType = (enabled ? SizeType.AutoSize : SizeType.Absolute);
				TB_SP3_Verlust.Enabled = isStandard;
				TB_SP3_Volumen.Enabled = isStandard;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public void Hersteller(int nr, string txt)
		{
			switch (nr)
			{
			case 0:
				LBL_SP1_Unternehmen.Text = txt;
				break;
			case 1:
				LBL_SP2_Unternehmen.Text = txt;
				break;
			case 2:
				LBL_SP3_Unternehmen.Text = txt;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// The labels map out of name order: nr 1 writes lbl_pit_typ3 and nr 2 writes lbl_pit_typ2.
		/// This still matches the layout, since lbl_pit_typ3 sits in GB_SP2 and lbl_pit_typ2 in
		/// GB_SP3.
		/// </summary>
		public void Typ(int nr, string txt)
		{
			switch (nr)
			{
			case 0:
				lbl_pit_typ.Text = txt;
				break;
			case 1:
				lbl_pit_typ3.Text = txt;
				break;
			case 2:
				lbl_pit_typ2.Text = txt;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Writes the group box caption; the LBL_SPx_Tit labels are left unchanged.
		/// </summary>
		public void Titel(int nr, string txt)
		{
			switch (nr)
			{
			case 0:
				GB_SP1.Text = txt;
				break;
			case 1:
				GB_SP2.Text = txt;
				break;
			case 2:
				GB_SP3.Text = txt;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public void Volumen(int nr, string txt)
		{
			switch (nr)
			{
			case 0:
				TB_SP1_Volumen.Text = txt;
				break;
			case 1:
				TB_SP2_Volumen.Text = txt;
				break;
			case 2:
				TB_SP3_Volumen.Text = txt;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public void Volumen_Unit(int nr, string einheit)
		{
			switch (nr)
			{
			case 0:
				LBL_SP1_Volumen.Text = einheit;
				break;
			case 1:
				LBL_SP2_Volumen.Text = einheit;
				break;
			case 2:
				LBL_SP3_Volumen.Text = einheit;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// The flag is handed to GuiConfigurator.SetVisibleErrorState along with the matching
		/// volume editor; the editor text itself is not touched.
		/// </summary>
		public void Volumen_Valid(int nr, bool valid)
		{
			switch (nr)
			{
			case 0:
				GuiConfigurator.SetVisibleErrorState(TB_SP1_Volumen, valid);
				break;
			case 1:
				GuiConfigurator.SetVisibleErrorState(TB_SP2_Volumen, valid);
				break;
			case 2:
				GuiConfigurator.SetVisibleErrorState(TB_SP3_Volumen, valid);
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Returns the raw editor text without parsing, so an empty or non-numeric entry comes back
		/// as typed.
		/// </summary>
		public string Volumen(int nr)
		{
			return nr switch
			{
				0 => TB_SP1_Volumen.Text, 
				1 => TB_SP2_Volumen.Text, 
				2 => TB_SP3_Volumen.Text, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public void Verluste(int nr, string txt)
		{
			switch (nr)
			{
			case 0:
				TB_SP1_Verlust.Text = txt;
				break;
			case 1:
				TB_SP2_Verlust.Text = txt;
				break;
			case 2:
				TB_SP3_Verlust.Text = txt;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public void Verluste_Unit(int nr, string einheit)
		{
			switch (nr)
			{
			case 0:
				LBL_SP1_Verlust.Text = einheit;
				break;
			case 1:
				LBL_SP2_Verlust.Text = einheit;
				break;
			case 2:
				LBL_SP3_Verlust.Text = einheit;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public void Verluste_Valid(int nr, bool valid)
		{
			switch (nr)
			{
			case 0:
				GuiConfigurator.SetVisibleErrorState(TB_SP1_Verlust, valid);
				break;
			case 1:
				GuiConfigurator.SetVisibleErrorState(TB_SP2_Verlust, valid);
				break;
			case 2:
				GuiConfigurator.SetVisibleErrorState(TB_SP3_Verlust, valid);
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public string Verluste(int nr)
		{
			return nr switch
			{
				0 => TB_SP1_Verlust.Text, 
				1 => TB_SP2_Verlust.Text, 
				2 => TB_SP3_Verlust.Text, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		/// <summary>
		/// Wired to BTN_SP1_Ausw, the select button of slot 0.
		/// </summary>
		private void BTN_store_select_Click(object sender, EventArgs e)
		{
			presenter.SelectSpeicherRequest(0);
		}

		private void BTN_sp2_select_Click(object sender, EventArgs e)
		{
			presenter.SelectSpeicherRequest(1);
		}

		private void BTN_sp3_select_Click(object sender, EventArgs e)
		{
			presenter.SelectSpeicherRequest(2);
		}

		private void BTN_SP1_Standard_Click(object sender, EventArgs e)
		{
			presenter.SetStandardSpeicherRequest(0);
		}

		private void BTN_SP2_Standard_Click(object sender, EventArgs e)
		{
			presenter.SetStandardSpeicherRequest(1);
		}

		private void BTN_SP3_Standard_Click(object sender, EventArgs e)
		{
			presenter.SetStandardSpeicherRequest(2);
		}

		/// <summary>
		/// Attached to the Leave event of all six editors, so the presenter is told of changes only
		/// when focus moves away. While EventsAllowed is false, for example during programmatic
		/// filling, leaving an editor does not notify it.
		/// </summary>
		private void OnItemChanged(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				presenter.DataChanged();
			}
		}

		/// <summary>
		/// Enter is turned into Tab, which moves focus to the next control. That fires Leave on the
		/// editor, so pressing Enter also ends up in OnItemChanged.
		/// </summary>
		private void OnKeyUpListener(object sender, KeyEventArgs e)
		{
			if (EventsAllowed && e.KeyCode == Keys.Return)
			{
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// components is disposed only when it was created; the base class then releases the
		/// remaining controls.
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
		/// Builds all three group boxes from resources and places GB_SP1, GB_SP2 and GB_SP3 in
		/// table rows 0, 1 and 2, the same indices that EnableSpeicher uses. Each row starts as
		/// AutoSize. It attaches the Leave and KeyUp handlers to every editor and the click
		/// handlers to the six buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuareTix.GeoTSol.SpeicherPageView));
			this.GB_SP1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.TB_SP1_Verlust = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.LBL_SP1_Verlust = new System.Windows.Forms.Label();
			this.TB_SP1_Volumen = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.LBL_SP1_Volumen = new System.Windows.Forms.Label();
			this.BTN_SP1_Standard = new Infragistics.Win.Misc.UltraButton();
			this.BTN_SP1_Ausw = new Infragistics.Win.Misc.UltraButton();
			this.LBL__SP1_Hersteller = new System.Windows.Forms.Label();
			this.LBL__Spx_Typ = new System.Windows.Forms.Label();
			this.LBL_SP1_Unternehmen = new System.Windows.Forms.Label();
			this.LBL_SP1_Typ = new System.Windows.Forms.Label();
			this.lbl_pit_typ = new System.Windows.Forms.Label();
			this.LBL_SP1_Tit = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.GB_SP3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.TB_SP3_Verlust = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.LBL_SP3_Verlust = new System.Windows.Forms.Label();
			this.TB_SP3_Volumen = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.LBL_SP3_Volumen = new System.Windows.Forms.Label();
			this.BTN_SP3_Standard = new Infragistics.Win.Misc.UltraButton();
			this.BTN_SP3_Ausw = new Infragistics.Win.Misc.UltraButton();
			this.LBL__SP3_Hersteller = new System.Windows.Forms.Label();
			this.LBL__Spx_Typ2 = new System.Windows.Forms.Label();
			this.LBL_SP3_Unternehmen = new System.Windows.Forms.Label();
			this.LBL_SP3_Typ = new System.Windows.Forms.Label();
			this.lbl_pit_typ2 = new System.Windows.Forms.Label();
			this.LBL_SP3_Tit = new System.Windows.Forms.Label();
			this.GB_SP2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.TB_SP2_Verlust = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.LBL_SP2_Verlust = new System.Windows.Forms.Label();
			this.TB_SP2_Volumen = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.LBL_SP2_Volumen = new System.Windows.Forms.Label();
			this.BTN_SP2_Standard = new Infragistics.Win.Misc.UltraButton();
			this.BTN_SP2_Ausw = new Infragistics.Win.Misc.UltraButton();
			this.LBL__SP2_Hersteller = new System.Windows.Forms.Label();
			this.LBL__Spx_Typ3 = new System.Windows.Forms.Label();
			this.LBL_SP2_Unternehmen = new System.Windows.Forms.Label();
			this.LBL_SP2_Typ = new System.Windows.Forms.Label();
			this.lbl_pit_typ3 = new System.Windows.Forms.Label();
			this.LBL1_SP2_Tit = new System.Windows.Forms.Label();
			this.HeaderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.GB_SP1).BeginInit();
			this.GB_SP1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.TB_SP1_Verlust).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.TB_SP1_Volumen).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.GB_SP3).BeginInit();
			this.GB_SP3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.TB_SP3_Verlust).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.TB_SP3_Volumen).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.GB_SP2).BeginInit();
			this.GB_SP2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.TB_SP2_Verlust).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.TB_SP2_Volumen).BeginInit();
			this.SuspendLayout();
			this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(245, 240, 227);
			resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
			this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(198, 132, 63);
			resources.ApplyResources(this.GB_SP1, "GB_SP1");
			this.GB_SP1.Controls.Add(this.TB_SP1_Verlust);
			this.GB_SP1.Controls.Add(this.LBL_SP1_Verlust);
			this.GB_SP1.Controls.Add(this.TB_SP1_Volumen);
			this.GB_SP1.Controls.Add(this.LBL_SP1_Volumen);
			this.GB_SP1.Controls.Add(this.BTN_SP1_Standard);
			this.GB_SP1.Controls.Add(this.BTN_SP1_Ausw);
			this.GB_SP1.Controls.Add(this.LBL__SP1_Hersteller);
			this.GB_SP1.Controls.Add(this.LBL__Spx_Typ);
			this.GB_SP1.Controls.Add(this.LBL_SP1_Unternehmen);
			this.GB_SP1.Controls.Add(this.LBL_SP1_Typ);
			this.GB_SP1.Controls.Add(this.lbl_pit_typ);
			this.GB_SP1.Controls.Add(this.LBL_SP1_Tit);
			this.GB_SP1.Name = "GB_SP1";
			resources.ApplyResources(this.TB_SP1_Verlust, "TB_SP1_Verlust");
			this.TB_SP1_Verlust.Name = "TB_SP1_Verlust";
			this.TB_SP1_Verlust.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUpListener);
			this.TB_SP1_Verlust.Leave += new System.EventHandler(OnItemChanged);
			resources.ApplyResources(this.LBL_SP1_Verlust, "LBL_SP1_Verlust");
			this.LBL_SP1_Verlust.Name = "LBL_SP1_Verlust";
			resources.ApplyResources(this.TB_SP1_Volumen, "TB_SP1_Volumen");
			this.TB_SP1_Volumen.Name = "TB_SP1_Volumen";
			this.TB_SP1_Volumen.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUpListener);
			this.TB_SP1_Volumen.Leave += new System.EventHandler(OnItemChanged);
			resources.ApplyResources(this.LBL_SP1_Volumen, "LBL_SP1_Volumen");
			this.LBL_SP1_Volumen.Name = "LBL_SP1_Volumen";
			resources.ApplyResources(this.BTN_SP1_Standard, "BTN_SP1_Standard");
			this.BTN_SP1_Standard.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.BTN_SP1_Standard.Name = "BTN_SP1_Standard";
			this.BTN_SP1_Standard.Click += new System.EventHandler(BTN_SP1_Standard_Click);
			resources.ApplyResources(this.BTN_SP1_Ausw, "BTN_SP1_Ausw");
			this.BTN_SP1_Ausw.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.BTN_SP1_Ausw.Name = "BTN_SP1_Ausw";
			this.BTN_SP1_Ausw.Click += new System.EventHandler(BTN_store_select_Click);
			resources.ApplyResources(this.LBL__SP1_Hersteller, "LBL__SP1_Hersteller");
			this.LBL__SP1_Hersteller.ForeColor = System.Drawing.Color.Black;
			this.LBL__SP1_Hersteller.Name = "LBL__SP1_Hersteller";
			resources.ApplyResources(this.LBL__Spx_Typ, "LBL__Spx_Typ");
			this.LBL__Spx_Typ.ForeColor = System.Drawing.Color.Black;
			this.LBL__Spx_Typ.Name = "LBL__Spx_Typ";
			resources.ApplyResources(this.LBL_SP1_Unternehmen, "LBL_SP1_Unternehmen");
			this.LBL_SP1_Unternehmen.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP1_Unternehmen.Name = "LBL_SP1_Unternehmen";
			resources.ApplyResources(this.LBL_SP1_Typ, "LBL_SP1_Typ");
			this.LBL_SP1_Typ.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP1_Typ.Name = "LBL_SP1_Typ";
			resources.ApplyResources(this.lbl_pit_typ, "lbl_pit_typ");
			this.lbl_pit_typ.ForeColor = System.Drawing.Color.Black;
			this.lbl_pit_typ.Name = "lbl_pit_typ";
			resources.ApplyResources(this.LBL_SP1_Tit, "LBL_SP1_Tit");
			this.LBL_SP1_Tit.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP1_Tit.Name = "LBL_SP1_Tit";
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.GB_SP3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.GB_SP2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.GB_SP1, 0, 0);
			// One row per tank; EnableSpeicher collapses and restores them by index.
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this.GB_SP3, "GB_SP3");
			this.GB_SP3.Controls.Add(this.TB_SP3_Verlust);
			this.GB_SP3.Controls.Add(this.LBL_SP3_Verlust);
			this.GB_SP3.Controls.Add(this.TB_SP3_Volumen);
			this.GB_SP3.Controls.Add(this.LBL_SP3_Volumen);
			this.GB_SP3.Controls.Add(this.BTN_SP3_Standard);
			this.GB_SP3.Controls.Add(this.BTN_SP3_Ausw);
			this.GB_SP3.Controls.Add(this.LBL__SP3_Hersteller);
			this.GB_SP3.Controls.Add(this.LBL__Spx_Typ2);
			this.GB_SP3.Controls.Add(this.LBL_SP3_Unternehmen);
			this.GB_SP3.Controls.Add(this.LBL_SP3_Typ);
			this.GB_SP3.Controls.Add(this.lbl_pit_typ2);
			this.GB_SP3.Controls.Add(this.LBL_SP3_Tit);
			this.GB_SP3.Name = "GB_SP3";
			resources.ApplyResources(this.TB_SP3_Verlust, "TB_SP3_Verlust");
			this.TB_SP3_Verlust.Name = "TB_SP3_Verlust";
			this.TB_SP3_Verlust.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUpListener);
			this.TB_SP3_Verlust.Leave += new System.EventHandler(OnItemChanged);
			resources.ApplyResources(this.LBL_SP3_Verlust, "LBL_SP3_Verlust");
			this.LBL_SP3_Verlust.Name = "LBL_SP3_Verlust";
			resources.ApplyResources(this.TB_SP3_Volumen, "TB_SP3_Volumen");
			this.TB_SP3_Volumen.Name = "TB_SP3_Volumen";
			this.TB_SP3_Volumen.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUpListener);
			this.TB_SP3_Volumen.Leave += new System.EventHandler(OnItemChanged);
			resources.ApplyResources(this.LBL_SP3_Volumen, "LBL_SP3_Volumen");
			this.LBL_SP3_Volumen.Name = "LBL_SP3_Volumen";
			resources.ApplyResources(this.BTN_SP3_Standard, "BTN_SP3_Standard");
			this.BTN_SP3_Standard.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.BTN_SP3_Standard.Name = "BTN_SP3_Standard";
			this.BTN_SP3_Standard.Click += new System.EventHandler(BTN_SP3_Standard_Click);
			resources.ApplyResources(this.BTN_SP3_Ausw, "BTN_SP3_Ausw");
			this.BTN_SP3_Ausw.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.BTN_SP3_Ausw.Name = "BTN_SP3_Ausw";
			this.BTN_SP3_Ausw.Click += new System.EventHandler(BTN_sp3_select_Click);
			resources.ApplyResources(this.LBL__SP3_Hersteller, "LBL__SP3_Hersteller");
			this.LBL__SP3_Hersteller.ForeColor = System.Drawing.Color.Black;
			this.LBL__SP3_Hersteller.Name = "LBL__SP3_Hersteller";
			resources.ApplyResources(this.LBL__Spx_Typ2, "LBL__Spx_Typ2");
			this.LBL__Spx_Typ2.ForeColor = System.Drawing.Color.Black;
			this.LBL__Spx_Typ2.Name = "LBL__Spx_Typ2";
			resources.ApplyResources(this.LBL_SP3_Unternehmen, "LBL_SP3_Unternehmen");
			this.LBL_SP3_Unternehmen.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP3_Unternehmen.Name = "LBL_SP3_Unternehmen";
			resources.ApplyResources(this.LBL_SP3_Typ, "LBL_SP3_Typ");
			this.LBL_SP3_Typ.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP3_Typ.Name = "LBL_SP3_Typ";
			resources.ApplyResources(this.lbl_pit_typ2, "lbl_pit_typ2");
			this.lbl_pit_typ2.ForeColor = System.Drawing.Color.Black;
			this.lbl_pit_typ2.Name = "lbl_pit_typ2";
			resources.ApplyResources(this.LBL_SP3_Tit, "LBL_SP3_Tit");
			this.LBL_SP3_Tit.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP3_Tit.Name = "LBL_SP3_Tit";
			resources.ApplyResources(this.GB_SP2, "GB_SP2");
			this.GB_SP2.Controls.Add(this.TB_SP2_Verlust);
			this.GB_SP2.Controls.Add(this.LBL_SP2_Verlust);
			this.GB_SP2.Controls.Add(this.TB_SP2_Volumen);
			this.GB_SP2.Controls.Add(this.LBL_SP2_Volumen);
			this.GB_SP2.Controls.Add(this.BTN_SP2_Standard);
			this.GB_SP2.Controls.Add(this.BTN_SP2_Ausw);
			this.GB_SP2.Controls.Add(this.LBL__SP2_Hersteller);
			this.GB_SP2.Controls.Add(this.LBL__Spx_Typ3);
			this.GB_SP2.Controls.Add(this.LBL_SP2_Unternehmen);
			this.GB_SP2.Controls.Add(this.LBL_SP2_Typ);
			this.GB_SP2.Controls.Add(this.lbl_pit_typ3);
			this.GB_SP2.Controls.Add(this.LBL1_SP2_Tit);
			this.GB_SP2.Name = "GB_SP2";
			resources.ApplyResources(this.TB_SP2_Verlust, "TB_SP2_Verlust");
			this.TB_SP2_Verlust.Name = "TB_SP2_Verlust";
			this.TB_SP2_Verlust.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUpListener);
			this.TB_SP2_Verlust.Leave += new System.EventHandler(OnItemChanged);
			resources.ApplyResources(this.LBL_SP2_Verlust, "LBL_SP2_Verlust");
			this.LBL_SP2_Verlust.Name = "LBL_SP2_Verlust";
			resources.ApplyResources(this.TB_SP2_Volumen, "TB_SP2_Volumen");
			this.TB_SP2_Volumen.Name = "TB_SP2_Volumen";
			this.TB_SP2_Volumen.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUpListener);
			this.TB_SP2_Volumen.Leave += new System.EventHandler(OnItemChanged);
			resources.ApplyResources(this.LBL_SP2_Volumen, "LBL_SP2_Volumen");
			this.LBL_SP2_Volumen.Name = "LBL_SP2_Volumen";
			resources.ApplyResources(this.BTN_SP2_Standard, "BTN_SP2_Standard");
			this.BTN_SP2_Standard.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.BTN_SP2_Standard.Name = "BTN_SP2_Standard";
			this.BTN_SP2_Standard.Click += new System.EventHandler(BTN_SP2_Standard_Click);
			resources.ApplyResources(this.BTN_SP2_Ausw, "BTN_SP2_Ausw");
			this.BTN_SP2_Ausw.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.BTN_SP2_Ausw.Name = "BTN_SP2_Ausw";
			this.BTN_SP2_Ausw.Click += new System.EventHandler(BTN_sp2_select_Click);
			resources.ApplyResources(this.LBL__SP2_Hersteller, "LBL__SP2_Hersteller");
			this.LBL__SP2_Hersteller.ForeColor = System.Drawing.Color.Black;
			this.LBL__SP2_Hersteller.Name = "LBL__SP2_Hersteller";
			resources.ApplyResources(this.LBL__Spx_Typ3, "LBL__Spx_Typ3");
			this.LBL__Spx_Typ3.ForeColor = System.Drawing.Color.Black;
			this.LBL__Spx_Typ3.Name = "LBL__Spx_Typ3";
			resources.ApplyResources(this.LBL_SP2_Unternehmen, "LBL_SP2_Unternehmen");
			this.LBL_SP2_Unternehmen.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP2_Unternehmen.Name = "LBL_SP2_Unternehmen";
			resources.ApplyResources(this.LBL_SP2_Typ, "LBL_SP2_Typ");
			this.LBL_SP2_Typ.ForeColor = System.Drawing.Color.Black;
			this.LBL_SP2_Typ.Name = "LBL_SP2_Typ";
			resources.ApplyResources(this.lbl_pit_typ3, "lbl_pit_typ3");
			this.lbl_pit_typ3.ForeColor = System.Drawing.Color.Black;
			this.lbl_pit_typ3.Name = "lbl_pit_typ3";
			resources.ApplyResources(this.LBL1_SP2_Tit, "LBL1_SP2_Tit");
			this.LBL1_SP2_Tit.ForeColor = System.Drawing.Color.Black;
			this.LBL1_SP2_Tit.Name = "LBL1_SP2_Tit";
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "LBL_SP1_Tit";
			this.Tag = "SPEICHER";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUpListener);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.GB_SP1).EndInit();
			this.GB_SP1.ResumeLayout(false);
			this.GB_SP1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.TB_SP1_Verlust).EndInit();
			((System.ComponentModel.ISupportInitialize)this.TB_SP1_Volumen).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.GB_SP3).EndInit();
			this.GB_SP3.ResumeLayout(false);
			this.GB_SP3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.TB_SP3_Verlust).EndInit();
			((System.ComponentModel.ISupportInitialize)this.TB_SP3_Volumen).EndInit();
			((System.ComponentModel.ISupportInitialize)this.GB_SP2).EndInit();
			this.GB_SP2.ResumeLayout(false);
			this.GB_SP2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.TB_SP2_Verlust).EndInit();
			((System.ComponentModel.ISupportInitialize)this.TB_SP2_Volumen).EndInit();
			this.ResumeLayout(false);
		}
	}
}
