namespace QuareTix.GeoTSol.Views
{
	partial class InvestitionenView
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

#region Windows Form Designer generated code

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( InvestitionenView ) );
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.statusBarPanel = new System.Windows.Forms.Panel();
			this.line1 = new System.Windows.Forms.Panel();
			this.vergleichsSystEinheitLabelInvestition = new System.Windows.Forms.Label();
			this.warmepumpeLabel = new System.Windows.Forms.Label();
			this.wpEinheitLabelInvestition = new System.Windows.Forms.Label();
			this.invGesamtLabel = new System.Windows.Forms.Label();
			this.invGesamt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.solarsystemInput = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.vergleichsSystLabel = new System.Windows.Forms.Label();
			this.zuschussLabel = new System.Windows.Forms.Label();
			this.wp_ZuschussTeuerung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.wpEinheitLabelZuschuss = new System.Windows.Forms.Label();
			this.vergleichsSystZuschuss = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.vergleichsSystEinheitLabelZuschuss = new System.Windows.Forms.Label();
			this.verguetungLabel = new System.Windows.Forms.Label();
			this.line2 = new System.Windows.Forms.Panel();
			this.verguetungBetragLabel = new System.Windows.Forms.Label();
			this.verguetungDauerLabel = new System.Windows.Forms.Label();
			this.verguetungAnpassungLabel = new System.Windows.Forms.Label();
			this.wp_Verguetung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.wpStromErloesAnpassung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.wpEinheitLabelDauer = new System.Windows.Forms.Label();
			this.wpEinheitLabelAnpassung = new System.Windows.Forms.Label();
			this.wpEinheitLabelVerguetung = new System.Windows.Forms.Label();
			this.vergleichsSystEinsparung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.vergleichsSystVerguetungAnpassung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.vergleichsSystEinheitLabelVerguetung = new System.Windows.Forms.Label();
			this.vergleichsSystEinheitLabelDauer = new System.Windows.Forms.Label();
			this.vergleichsSystEinheitLabelAnpassung = new System.Windows.Forms.Label();
			this.wpVerguetungDauer = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.vergleichsSystEnergieUnabhaengig = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.solarsystemLabel = new System.Windows.Forms.Label();
			this.solarsystemBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.solar_ZuschussTeuerung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.solarEinheitLabelInvestition = new System.Windows.Forms.Label();
			this.solarEinheitLabelZuschuss = new System.Windows.Forms.Label();
			this.solar_Verguetung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.solarStromErloesAnpassung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.solarVerguetungDauer = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.solarEinheitLabelVerguetung = new System.Windows.Forms.Label();
			this.solarEinheitLabelDauer = new System.Windows.Forms.Label();
			this.solarEinheitLabelAnpassung = new System.Windows.Forms.Label();
			this.wp_TerminEnergieCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.solarStromErloesCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.vergleichsSystStromErloesCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.verguetungEnergieLabel = new System.Windows.Forms.Label();
			this.wp_TerminEnergie = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.wpEinheitLabelEnergie = new System.Windows.Forms.Label();
			this.solarEinheitLabelEnergie = new System.Windows.Forms.Label();
			this.vergleichsSystEinheitLabelEnergie = new System.Windows.Forms.Label();
			this.solarStromErloes = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.vergleichsSystStromErloes = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.statusBarView1 = new QuareTix.GeoTSol.StatusBarView();
			this.tableLayoutPanel1.SuspendLayout();
			this.statusBarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.invGesamt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solarsystemInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_ZuschussTeuerung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystZuschuss)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_Verguetung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wpStromErloesAnpassung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystEinsparung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystVerguetungAnpassung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wpVerguetungDauer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystEnergieUnabhaengig)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solarsystemBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solar_ZuschussTeuerung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solar_Verguetung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solarStromErloesAnpassung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solarVerguetungDauer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_TerminEnergieCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solarStromErloesCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystStromErloesCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_TerminEnergie)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solarStromErloes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystStromErloes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			//
			// okButton
			//
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			//
			// toolTip
			//
			this.toolTip.AutoPopDelay = 10000;
			this.toolTip.InitialDelay = 10;
			this.toolTip.ReshowDelay = 10;
			this.toolTip.ShowAlways = true;
			//
			// cancelButton
			//
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.statusBarPanel, 0, 15);
			this.tableLayoutPanel1.Controls.Add(this.line1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEinheitLabelInvestition, 8, 2);
			this.tableLayoutPanel1.Controls.Add(this.warmepumpeLabel, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.wpEinheitLabelInvestition, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.invGesamtLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.invGesamt, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.solarsystemInput, 7, 2);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystLabel, 7, 0);
			this.tableLayoutPanel1.Controls.Add(this.zuschussLabel, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.wp_ZuschussTeuerung, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.wpEinheitLabelZuschuss, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystZuschuss, 7, 3);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEinheitLabelZuschuss, 8, 3);
			this.tableLayoutPanel1.Controls.Add(this.verguetungLabel, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.line2, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.verguetungBetragLabel, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.verguetungDauerLabel, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.verguetungAnpassungLabel, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.wp_Verguetung, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.wpStromErloesAnpassung, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.wpEinheitLabelDauer, 2, 7);
			this.tableLayoutPanel1.Controls.Add(this.wpEinheitLabelAnpassung, 2, 8);
			this.tableLayoutPanel1.Controls.Add(this.wpEinheitLabelVerguetung, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEinsparung, 7, 6);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystVerguetungAnpassung, 7, 8);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEinheitLabelVerguetung, 8, 6);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEinheitLabelDauer, 8, 7);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEinheitLabelAnpassung, 8, 8);
			this.tableLayoutPanel1.Controls.Add(this.wpVerguetungDauer, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEnergieUnabhaengig, 7, 7);
			this.tableLayoutPanel1.Controls.Add(this.solarsystemLabel, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.solarsystemBox, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.solar_ZuschussTeuerung, 4, 3);
			this.tableLayoutPanel1.Controls.Add(this.solarEinheitLabelInvestition, 5, 2);
			this.tableLayoutPanel1.Controls.Add(this.solarEinheitLabelZuschuss, 5, 3);
			this.tableLayoutPanel1.Controls.Add(this.solar_Verguetung, 4, 6);
			this.tableLayoutPanel1.Controls.Add(this.solarStromErloesAnpassung, 4, 8);
			this.tableLayoutPanel1.Controls.Add(this.solarVerguetungDauer, 4, 7);
			this.tableLayoutPanel1.Controls.Add(this.solarEinheitLabelVerguetung, 5, 6);
			this.tableLayoutPanel1.Controls.Add(this.solarEinheitLabelDauer, 5, 7);
			this.tableLayoutPanel1.Controls.Add(this.solarEinheitLabelAnpassung, 5, 8);
			this.tableLayoutPanel1.Controls.Add(this.wp_TerminEnergieCheckBox, 1, 10);
			this.tableLayoutPanel1.Controls.Add(this.solarStromErloesCheckBox, 4, 10);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystStromErloesCheckBox, 7, 10);
			this.tableLayoutPanel1.Controls.Add(this.verguetungEnergieLabel, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.wp_TerminEnergie, 1, 11);
			this.tableLayoutPanel1.Controls.Add(this.wpEinheitLabelEnergie, 2, 11);
			this.tableLayoutPanel1.Controls.Add(this.solarEinheitLabelEnergie, 5, 11);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystEinheitLabelEnergie, 8, 11);
			this.tableLayoutPanel1.Controls.Add(this.solarStromErloes, 4, 11);
			this.tableLayoutPanel1.Controls.Add(this.vergleichsSystStromErloes, 7, 11);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// statusBarPanel
			//
			resources.ApplyResources(this.statusBarPanel, "statusBarPanel");
			this.tableLayoutPanel1.SetColumnSpan(this.statusBarPanel, 9);
			this.statusBarPanel.Controls.Add(this.okButton);
			this.statusBarPanel.Controls.Add(this.cancelButton);
			this.statusBarPanel.Name = "statusBarPanel";
			//
			// line1
			//
			resources.ApplyResources(this.line1, "line1");
			this.line1.BackColor = System.Drawing.Color.Silver;
			this.tableLayoutPanel1.SetColumnSpan(this.line1, 13);
			this.line1.Name = "line1";
			//
			// vergleichsSystEinheitLabelInvestition
			//
			resources.ApplyResources(this.vergleichsSystEinheitLabelInvestition, "vergleichsSystEinheitLabelInvestition");
			this.vergleichsSystEinheitLabelInvestition.Name = "vergleichsSystEinheitLabelInvestition";
			//
			// warmepumpeLabel
			//
			resources.ApplyResources(this.warmepumpeLabel, "warmepumpeLabel");
			this.tableLayoutPanel1.SetColumnSpan(this.warmepumpeLabel, 2);
			this.warmepumpeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
			this.warmepumpeLabel.Name = "warmepumpeLabel";
			//
			// wpEinheitLabelInvestition
			//
			resources.ApplyResources(this.wpEinheitLabelInvestition, "wpEinheitLabelInvestition");
			this.wpEinheitLabelInvestition.Name = "wpEinheitLabelInvestition";
			//
			// invGesamtLabel
			//
			resources.ApplyResources(this.invGesamtLabel, "invGesamtLabel");
			this.invGesamtLabel.Name = "invGesamtLabel";
			//
			// invGesamt
			//
			resources.ApplyResources(this.invGesamt, "invGesamt");
			this.invGesamt.Name = "invGesamt";
			this.invGesamt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.invGesamt.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// solarsystemInput
			//
			resources.ApplyResources(this.solarsystemInput, "solarsystemInput");
			this.solarsystemInput.Name = "solarsystemInput";
			this.solarsystemInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.solarsystemInput.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// vergleichsSystLabel
			//
			resources.ApplyResources(this.vergleichsSystLabel, "vergleichsSystLabel");
			this.tableLayoutPanel1.SetColumnSpan(this.vergleichsSystLabel, 2);
			this.vergleichsSystLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
			this.vergleichsSystLabel.Name = "vergleichsSystLabel";
			//
			// zuschussLabel
			//
			resources.ApplyResources(this.zuschussLabel, "zuschussLabel");
			this.zuschussLabel.Name = "zuschussLabel";
			//
			// wp_ZuschussTeuerung
			//
			resources.ApplyResources(this.wp_ZuschussTeuerung, "wp_ZuschussTeuerung");
			this.wp_ZuschussTeuerung.Name = "wp_ZuschussTeuerung";
			this.wp_ZuschussTeuerung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.wp_ZuschussTeuerung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// wpEinheitLabelZuschuss
			//
			resources.ApplyResources(this.wpEinheitLabelZuschuss, "wpEinheitLabelZuschuss");
			this.wpEinheitLabelZuschuss.Name = "wpEinheitLabelZuschuss";
			//
			// vergleichsSystZuschuss
			//
			resources.ApplyResources(this.vergleichsSystZuschuss, "vergleichsSystZuschuss");
			this.vergleichsSystZuschuss.Name = "vergleichsSystZuschuss";
			this.vergleichsSystZuschuss.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.vergleichsSystZuschuss.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// vergleichsSystEinheitLabelZuschuss
			//
			resources.ApplyResources(this.vergleichsSystEinheitLabelZuschuss, "vergleichsSystEinheitLabelZuschuss");
			this.vergleichsSystEinheitLabelZuschuss.Name = "vergleichsSystEinheitLabelZuschuss";
			//
			// verguetungLabel
			//
			resources.ApplyResources(this.verguetungLabel, "verguetungLabel");
			this.verguetungLabel.Name = "verguetungLabel";
			//
			// line2
			//
			resources.ApplyResources(this.line2, "line2");
			this.line2.BackColor = System.Drawing.Color.Silver;
			this.tableLayoutPanel1.SetColumnSpan(this.line2, 9);
			this.line2.Name = "line2";
			//
			// verguetungBetragLabel
			//
			resources.ApplyResources(this.verguetungBetragLabel, "verguetungBetragLabel");
			this.verguetungBetragLabel.Name = "verguetungBetragLabel";
			//
			// verguetungDauerLabel
			//
			resources.ApplyResources(this.verguetungDauerLabel, "verguetungDauerLabel");
			this.verguetungDauerLabel.Name = "verguetungDauerLabel";
			//
			// verguetungAnpassungLabel
			//
			resources.ApplyResources(this.verguetungAnpassungLabel, "verguetungAnpassungLabel");
			this.verguetungAnpassungLabel.Name = "verguetungAnpassungLabel";
			//
			// wp_Verguetung
			//
			resources.ApplyResources(this.wp_Verguetung, "wp_Verguetung");
			this.wp_Verguetung.Name = "wp_Verguetung";
			this.wp_Verguetung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.wp_Verguetung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// wpStromErloesAnpassung
			//
			resources.ApplyResources(this.wpStromErloesAnpassung, "wpStromErloesAnpassung");
			this.wpStromErloesAnpassung.Name = "wpStromErloesAnpassung";
			this.wpStromErloesAnpassung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.wpStromErloesAnpassung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// wpEinheitLabelDauer
			//
			resources.ApplyResources(this.wpEinheitLabelDauer, "wpEinheitLabelDauer");
			this.wpEinheitLabelDauer.Name = "wpEinheitLabelDauer";
			//
			// wpEinheitLabelAnpassung
			//
			resources.ApplyResources(this.wpEinheitLabelAnpassung, "wpEinheitLabelAnpassung");
			this.wpEinheitLabelAnpassung.Name = "wpEinheitLabelAnpassung";
			//
			// wpEinheitLabelVerguetung
			//
			resources.ApplyResources(this.wpEinheitLabelVerguetung, "wpEinheitLabelVerguetung");
			this.wpEinheitLabelVerguetung.Name = "wpEinheitLabelVerguetung";
			//
			// vergleichsSystEinsparung
			//
			resources.ApplyResources(this.vergleichsSystEinsparung, "vergleichsSystEinsparung");
			this.vergleichsSystEinsparung.Name = "vergleichsSystEinsparung";
			this.vergleichsSystEinsparung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.vergleichsSystEinsparung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// vergleichsSystVerguetungAnpassung
			//
			resources.ApplyResources(this.vergleichsSystVerguetungAnpassung, "vergleichsSystVerguetungAnpassung");
			this.vergleichsSystVerguetungAnpassung.Name = "vergleichsSystVerguetungAnpassung";
			this.vergleichsSystVerguetungAnpassung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.vergleichsSystVerguetungAnpassung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// vergleichsSystEinheitLabelVerguetung
			//
			resources.ApplyResources(this.vergleichsSystEinheitLabelVerguetung, "vergleichsSystEinheitLabelVerguetung");
			this.vergleichsSystEinheitLabelVerguetung.Name = "vergleichsSystEinheitLabelVerguetung";
			//
			// vergleichsSystEinheitLabelDauer
			//
			resources.ApplyResources(this.vergleichsSystEinheitLabelDauer, "vergleichsSystEinheitLabelDauer");
			this.vergleichsSystEinheitLabelDauer.Name = "vergleichsSystEinheitLabelDauer";
			//
			// vergleichsSystEinheitLabelAnpassung
			//
			resources.ApplyResources(this.vergleichsSystEinheitLabelAnpassung, "vergleichsSystEinheitLabelAnpassung");
			this.vergleichsSystEinheitLabelAnpassung.Name = "vergleichsSystEinheitLabelAnpassung";
			//
			// wpVerguetungDauer
			//
			resources.ApplyResources(this.wpVerguetungDauer, "wpVerguetungDauer");
			this.wpVerguetungDauer.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.wpVerguetungDauer.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPToolbarButton;
			this.wpVerguetungDauer.MaxValue = ((object)(100));
			this.wpVerguetungDauer.MinValue = ((object)(0));
			this.wpVerguetungDauer.Name = "wpVerguetungDauer";
			this.wpVerguetungDauer.PromptChar = ' ';
			this.wpVerguetungDauer.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.wpVerguetungDauer.SpinIncrement = ((object)(1));
			this.wpVerguetungDauer.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// vergleichsSystEnergieUnabhaengig
			//
			resources.ApplyResources(this.vergleichsSystEnergieUnabhaengig, "vergleichsSystEnergieUnabhaengig");
			this.vergleichsSystEnergieUnabhaengig.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.vergleichsSystEnergieUnabhaengig.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPToolbarButton;
			this.vergleichsSystEnergieUnabhaengig.MaxValue = ((object)(100));
			this.vergleichsSystEnergieUnabhaengig.MinValue = ((object)(0));
			this.vergleichsSystEnergieUnabhaengig.Name = "vergleichsSystEnergieUnabhaengig";
			this.vergleichsSystEnergieUnabhaengig.PromptChar = ' ';
			this.vergleichsSystEnergieUnabhaengig.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.vergleichsSystEnergieUnabhaengig.SpinIncrement = ((object)(1));
			this.vergleichsSystEnergieUnabhaengig.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// solarsystemLabel
			//
			resources.ApplyResources(this.solarsystemLabel, "solarsystemLabel");
			this.tableLayoutPanel1.SetColumnSpan(this.solarsystemLabel, 2);
			this.solarsystemLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
			this.solarsystemLabel.Name = "solarsystemLabel";
			//
			// solarsystemBox
			//
			resources.ApplyResources(this.solarsystemBox, "solarsystemBox");
			this.solarsystemBox.Name = "solarsystemBox";
			this.solarsystemBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.solarsystemBox.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// solar_ZuschussTeuerung
			//
			resources.ApplyResources(this.solar_ZuschussTeuerung, "solar_ZuschussTeuerung");
			this.solar_ZuschussTeuerung.Name = "solar_ZuschussTeuerung";
			this.solar_ZuschussTeuerung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.solar_ZuschussTeuerung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// solarEinheitLabelInvestition
			//
			resources.ApplyResources(this.solarEinheitLabelInvestition, "solarEinheitLabelInvestition");
			this.solarEinheitLabelInvestition.Name = "solarEinheitLabelInvestition";
			//
			// solarEinheitLabelZuschuss
			//
			resources.ApplyResources(this.solarEinheitLabelZuschuss, "solarEinheitLabelZuschuss");
			this.solarEinheitLabelZuschuss.Name = "solarEinheitLabelZuschuss";
			//
			// solar_Verguetung
			//
			resources.ApplyResources(this.solar_Verguetung, "solar_Verguetung");
			this.solar_Verguetung.Name = "solar_Verguetung";
			this.solar_Verguetung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.solar_Verguetung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// solarStromErloesAnpassung
			//
			resources.ApplyResources(this.solarStromErloesAnpassung, "solarStromErloesAnpassung");
			this.solarStromErloesAnpassung.Name = "solarStromErloesAnpassung";
			this.solarStromErloesAnpassung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.solarStromErloesAnpassung.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// solarVerguetungDauer
			//
			resources.ApplyResources(this.solarVerguetungDauer, "solarVerguetungDauer");
			this.solarVerguetungDauer.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.solarVerguetungDauer.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPToolbarButton;
			this.solarVerguetungDauer.MaxValue = ((object)(100));
			this.solarVerguetungDauer.MinValue = ((object)(0));
			this.solarVerguetungDauer.Name = "solarVerguetungDauer";
			this.solarVerguetungDauer.PromptChar = ' ';
			this.solarVerguetungDauer.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.solarVerguetungDauer.SpinIncrement = ((object)(1));
			this.solarVerguetungDauer.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// solarEinheitLabelVerguetung
			//
			resources.ApplyResources(this.solarEinheitLabelVerguetung, "solarEinheitLabelVerguetung");
			this.solarEinheitLabelVerguetung.Name = "solarEinheitLabelVerguetung";
			//
			// solarEinheitLabelDauer
			//
			resources.ApplyResources(this.solarEinheitLabelDauer, "solarEinheitLabelDauer");
			this.solarEinheitLabelDauer.Name = "solarEinheitLabelDauer";
			//
			// solarEinheitLabelAnpassung
			//
			resources.ApplyResources(this.solarEinheitLabelAnpassung, "solarEinheitLabelAnpassung");
			this.solarEinheitLabelAnpassung.Name = "solarEinheitLabelAnpassung";
			//
			// wp_TerminEnergieCheckBox
			//
			resources.ApplyResources(this.wp_TerminEnergieCheckBox, "wp_TerminEnergieCheckBox");
			this.wp_TerminEnergieCheckBox.Name = "wp_TerminEnergieCheckBox";
			this.wp_TerminEnergieCheckBox.CheckedChanged += new System.EventHandler(this.PumpTerminEnergieHandler);
			//
			// solarStromErloesCheckBox
			//
			resources.ApplyResources(this.solarStromErloesCheckBox, "solarStromErloesCheckBox");
			this.solarStromErloesCheckBox.Name = "solarStromErloesCheckBox";
			this.solarStromErloesCheckBox.CheckedChanged += new System.EventHandler(this.PumpTerminEnergieHandler);
			//
			// vergleichsSystStromErloesCheckBox
			//
			resources.ApplyResources(this.vergleichsSystStromErloesCheckBox, "vergleichsSystStromErloesCheckBox");
			this.vergleichsSystStromErloesCheckBox.Name = "vergleichsSystStromErloesCheckBox";
			this.vergleichsSystStromErloesCheckBox.CheckedChanged += new System.EventHandler(this.PumpTerminEnergieHandler);
			//
			// verguetungEnergieLabel
			//
			resources.ApplyResources(this.verguetungEnergieLabel, "verguetungEnergieLabel");
			this.verguetungEnergieLabel.Name = "verguetungEnergieLabel";
			//
			// wp_TerminEnergie
			//
			resources.ApplyResources(this.wp_TerminEnergie, "wp_TerminEnergie");
			this.wp_TerminEnergie.Name = "wp_TerminEnergie";
			this.wp_TerminEnergie.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.wp_TerminEnergie.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// wpEinheitLabelEnergie
			//
			resources.ApplyResources(this.wpEinheitLabelEnergie, "wpEinheitLabelEnergie");
			this.wpEinheitLabelEnergie.Name = "wpEinheitLabelEnergie";
			//
			// solarEinheitLabelEnergie
			//
			resources.ApplyResources(this.solarEinheitLabelEnergie, "solarEinheitLabelEnergie");
			this.solarEinheitLabelEnergie.Name = "solarEinheitLabelEnergie";
			//
			// vergleichsSystEinheitLabelEnergie
			//
			resources.ApplyResources(this.vergleichsSystEinheitLabelEnergie, "vergleichsSystEinheitLabelEnergie");
			this.vergleichsSystEinheitLabelEnergie.Name = "vergleichsSystEinheitLabelEnergie";
			//
			// solarStromErloes
			//
			resources.ApplyResources(this.solarStromErloes, "solarStromErloes");
			this.solarStromErloes.Name = "solarStromErloes";
			this.solarStromErloes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.solarStromErloes.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// vergleichsSystStromErloes
			//
			resources.ApplyResources(this.vergleichsSystStromErloes, "vergleichsSystStromErloes");
			this.vergleichsSystStromErloes.Name = "vergleichsSystStromErloes";
			this.vergleichsSystStromErloes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputKeyUp);
			this.vergleichsSystStromErloes.Leave += new System.EventHandler(this.LeaveEditor);
			//
			// splitContainer1
			//
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Name = "splitContainer1";
			//
			// splitContainer1.Panel1
			//
			this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
			//
			// splitContainer1.Panel2
			//
			this.splitContainer1.Panel2.Controls.Add(this.statusBarView1);
			//
			// statusBarView1
			//
			this.statusBarView1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.statusBarView1, "statusBarView1");
			this.statusBarView1.Name = "statusBarView1";
			this.statusBarView1.WithLinks = false;
			//
			// InvestitionenView
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HkomtesdcoVNcmWphY";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "richlink.htm#286362";
			this.Load += new System.EventHandler(this.HandleLoaded);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequestedHandler);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.statusBarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.invGesamt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solarsystemInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_ZuschussTeuerung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystZuschuss)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_Verguetung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wpStromErloesAnpassung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystEinsparung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystVerguetungAnpassung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wpVerguetungDauer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystEnergieUnabhaengig)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solarsystemBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solar_ZuschussTeuerung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solar_Verguetung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solarStromErloesAnpassung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solarVerguetungDauer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_TerminEnergieCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solarStromErloesCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystStromErloesCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wp_TerminEnergie)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solarStromErloes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vergleichsSystStromErloes)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private Infragistics.Win.Misc.UltraButton okButton;
		private System.Windows.Forms.ToolTip toolTip;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel statusBarPanel;
		private System.Windows.Forms.Panel line1;
		private System.Windows.Forms.Label vergleichsSystEinheitLabelInvestition;
		private System.Windows.Forms.Label warmepumpeLabel;
		private System.Windows.Forms.Label wpEinheitLabelInvestition;
		private System.Windows.Forms.Label invGesamtLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor invGesamt;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor solarsystemInput;
		private System.Windows.Forms.Label vergleichsSystLabel;
		private System.Windows.Forms.Label zuschussLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor wp_ZuschussTeuerung;
		private System.Windows.Forms.Label wpEinheitLabelZuschuss;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor vergleichsSystZuschuss;
		private System.Windows.Forms.Label vergleichsSystEinheitLabelZuschuss;
		private System.Windows.Forms.Label verguetungLabel;
		private System.Windows.Forms.Panel line2;
		private System.Windows.Forms.Label verguetungBetragLabel;
		private System.Windows.Forms.Label verguetungDauerLabel;
		private System.Windows.Forms.Label verguetungAnpassungLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor wp_Verguetung;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor wpStromErloesAnpassung;
		private System.Windows.Forms.Label wpEinheitLabelDauer;
		private System.Windows.Forms.Label wpEinheitLabelAnpassung;
		private System.Windows.Forms.Label wpEinheitLabelVerguetung;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor vergleichsSystEinsparung;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor vergleichsSystVerguetungAnpassung;
		private System.Windows.Forms.Label vergleichsSystEinheitLabelVerguetung;
		private System.Windows.Forms.Label vergleichsSystEinheitLabelDauer;
		private System.Windows.Forms.Label vergleichsSystEinheitLabelAnpassung;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor wpVerguetungDauer;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor vergleichsSystEnergieUnabhaengig;
		private System.Windows.Forms.Label solarsystemLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor solarsystemBox;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor solar_ZuschussTeuerung;
		private System.Windows.Forms.Label solarEinheitLabelInvestition;
		private System.Windows.Forms.Label solarEinheitLabelZuschuss;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor solar_Verguetung;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor solarStromErloesAnpassung;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor solarVerguetungDauer;
		private System.Windows.Forms.Label solarEinheitLabelVerguetung;
		private System.Windows.Forms.Label solarEinheitLabelDauer;
		private System.Windows.Forms.Label solarEinheitLabelAnpassung;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor wp_TerminEnergieCheckBox;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor solarStromErloesCheckBox;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor vergleichsSystStromErloesCheckBox;
		private System.Windows.Forms.Label verguetungEnergieLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor wp_TerminEnergie;
		private System.Windows.Forms.Label wpEinheitLabelEnergie;
		private System.Windows.Forms.Label solarEinheitLabelEnergie;
		private System.Windows.Forms.Label vergleichsSystEinheitLabelEnergie;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor solarStromErloes;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor vergleichsSystStromErloes;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private QuareTix.GeoTSol.StatusBarView statusBarView1;
	}
}
