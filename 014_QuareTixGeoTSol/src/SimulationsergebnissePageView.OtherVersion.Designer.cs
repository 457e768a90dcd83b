namespace QuareTix.GeoTSol
{
    using System;

    using Infragistics.Win.Misc;

    partial class SimulationsergebnissePageView
    {
        /// <summary>
        /// Diese Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationsergebnissePageView));
            this.m_button_save = new Infragistics.Win.Misc.UltraButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageErgebnisse = new System.Windows.Forms.TabPage();
            this.m_mainPanel = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelErgebnisse1 = new System.Windows.Forms.Label();
            this.m_textBoxErgebnisse = new System.Windows.Forms.TextBox();
            this.m_labelErgebnisse2 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse3 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse4 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse5 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse6 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse7 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse8 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse9 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse10 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse11 = new System.Windows.Forms.Label();
            this.m_pictureBoxverschiebung1 = new System.Windows.Forms.PictureBox();
            this.m_labelErgebnisse12 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse13 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse14 = new System.Windows.Forms.Label();
            this.m_labelErgebnisse15 = new System.Windows.Forms.Label();
            this.m_panelSpezifischeLeistungKuehlung = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelMaximaleBedarfsleistungSpezifisch = new System.Windows.Forms.Label();
            this.m_pictureBoxverschiebung3 = new System.Windows.Forms.PictureBox();
            this.m_pictureBoxverschiebung2 = new System.Windows.Forms.PictureBox();
            this.m_labelEntzugsenergiesumme = new System.Windows.Forms.Label();
            this.m_labelEntzugsleistungSpezifisch = new System.Windows.Forms.Label();
            this.m_labelEntzugsenergieSpezifisch = new System.Windows.Forms.Label();
            this.m_labelSpezifischeLeistungKuehlung1 = new System.Windows.Forms.Label();
            this.m_labelSpezifischeLeistungKuehlung2 = new System.Windows.Forms.Label();
            this.m_tabPageJahresbilanzen = new System.Windows.Forms.TabPage();
            this.m_groupBoxJahresbilanzen1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelJahresbilanzen1_1 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_2 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_3 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_4 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_5 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_6 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_7 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_8 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_9 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_10 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_11 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_12 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_13 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_14 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen1_15 = new System.Windows.Forms.Label();
            this.m_groupBoxJahresbilanzen2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelJahresbilanzen2_1 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_2 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_3 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_4 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_5 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_6 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_7 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_8 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_9 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_10 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_11 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_12 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_13 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_14 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_15 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_16 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_17 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_18 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_19 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen2_20 = new System.Windows.Forms.Label();
            this.m_groupBoxJahresbilanzen3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelJahresbilanzen3_1 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_2 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_3 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_4 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_5 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_6 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_7 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_8 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_9 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_10 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_11 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_12 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_13 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_14 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_15 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen3_16 = new System.Windows.Forms.Label();
            this.m_groupBoxJahresbilanzen4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelJahresbilanzen4_1 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen4_2 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen4_3 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen4_4 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen4_5 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen4_6 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen4_7 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen4_8 = new System.Windows.Forms.Label();
            this.m_groupBoxJahresbilanzen5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelJahresbilanzen5_1 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_2 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_3 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_4 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_5 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_6 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_7 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_8 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_9 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_10 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_11 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_12 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_13 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_14 = new System.Windows.Forms.Label();
            this.m_labelJahresbilanzen5_15 = new System.Windows.Forms.Label();
            this.m_tabPageAuslegung = new System.Windows.Forms.TabPage();
            this.m_flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_groupBoxAuslegung1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelAuslegung1_1 = new System.Windows.Forms.Label();
            this.m_labelAuslegung1_2 = new System.Windows.Forms.Label();
            this.m_labelAuslegung1_3 = new System.Windows.Forms.Label();
            this.m_labelAuslegung1_4 = new System.Windows.Forms.Label();
            this.m_labelAuslegung1_5 = new System.Windows.Forms.Label();
            this.m_labelAuslegung1_6 = new System.Windows.Forms.Label();
            this.m_labelAuslegung1_7 = new System.Windows.Forms.Label();
            this.m_labelAuslegung1_8 = new System.Windows.Forms.Label();
            this.m_groupBoxAuslegung2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelAuslegung2_1 = new System.Windows.Forms.Label();
            this.m_labelAuslegung2_2 = new System.Windows.Forms.Label();
            this.m_labelAuslegung2_3 = new System.Windows.Forms.Label();
            this.m_labelAuslegung2_4 = new System.Windows.Forms.Label();
            this.m_labelAuslegung2_5 = new System.Windows.Forms.Label();
            this.m_labelAuslegung2_6 = new System.Windows.Forms.Label();
            this.m_labelAuslegung2_7 = new System.Windows.Forms.Label();
            this.m_labelAuslegung2_8 = new System.Windows.Forms.Label();
            this.m_groupBoxAuslegung3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelAuslegung3_1 = new System.Windows.Forms.Label();
            this.m_labelAuslegung3_2 = new System.Windows.Forms.Label();
            this.m_labelAuslegung3_3 = new System.Windows.Forms.Label();
            this.m_labelAuslegung3_4 = new System.Windows.Forms.Label();
            this.m_labelAuslegung3_5 = new System.Windows.Forms.Label();
            this.m_labelAuslegung3_6 = new System.Windows.Forms.Label();
            this.m_labelAuslegung3_7 = new System.Windows.Forms.Label();
            this.m_labelAuslegung3_8 = new System.Windows.Forms.Label();
            this.m_groupBoxAuslegung4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelAuslegung4_1 = new System.Windows.Forms.Label();
            this.m_labelAuslegung4_2 = new System.Windows.Forms.Label();
            this.m_labelAuslegung4_3 = new System.Windows.Forms.Label();
            this.m_labelAuslegung4_4 = new System.Windows.Forms.Label();
            this.m_labelAuslegung4_5 = new System.Windows.Forms.Label();
            this.m_labelAuslegung4_6 = new System.Windows.Forms.Label();
            this.m_labelAuslegung4_7 = new System.Windows.Forms.Label();
            this.m_labelAuslegung4_8 = new System.Windows.Forms.Label();
            this.m_groupBoxAuslegung5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelAuslegung5_1 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_2 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_3 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_4 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_5 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_6 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_7 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_8 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_9 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_10 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_11 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_12 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_13 = new System.Windows.Forms.Label();
            this.m_labelAuslegung5_14 = new System.Windows.Forms.Label();
            this.m_groupBoxAuslegung6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelAuslegung6_1 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_2 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_3 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_4 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_5 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_6 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_7 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_8 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_9 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_10 = new System.Windows.Forms.Label();
            this.m_labelAuslegung6_11 = new System.Windows.Forms.Label();
            this.m_tabPageSpezifische = new System.Windows.Forms.TabPage();
            this.m_groupBoxSpezifische1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelSpezifische1_1 = new System.Windows.Forms.Label();
            this.m_labelSpezifische1_2 = new System.Windows.Forms.Label();
            this.m_labelSpezifische1_3 = new System.Windows.Forms.Label();
            this.m_groupBoxSpezifische2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelSpezifische2_1 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_2 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_3 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_4 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_5 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_6 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_7 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_8 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_9 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_10 = new System.Windows.Forms.Label();
            this.m_labelSpezifische2_11 = new System.Windows.Forms.Label();
            this.m_groupBoxSpezifische3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_checkBoxErzeugungsleistungInMegawatt = new System.Windows.Forms.CheckBox();
            this.m_labelSpezifische3_1 = new System.Windows.Forms.Label();
            this.m_checkBoxVerbrauchsleistungInMegawatt = new System.Windows.Forms.CheckBox();
            this.m_labelSpezifische3_2 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_3 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_4 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_5 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_6 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_7 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_8 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_9 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_10 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_11 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_12 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_13 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_14 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_15 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_16 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_17 = new System.Windows.Forms.Label();
            this.m_labelSpezifische3_18 = new System.Windows.Forms.Label();
            this.m_labelSpezifische = new System.Windows.Forms.Label();
            this.m_tabPagePumpen = new System.Windows.Forms.TabPage();
            this.m_groupBoxPumpen1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelPumpen1_1 = new System.Windows.Forms.Label();
            this.m_labelPumpen1_2 = new System.Windows.Forms.Label();
            this.m_labelPumpen1_3 = new System.Windows.Forms.Label();
            this.m_groupBoxPumpen2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelPumpen2_1 = new System.Windows.Forms.Label();
            this.m_labelPumpen2_2 = new System.Windows.Forms.Label();
            this.m_labelPumpen2_3 = new System.Windows.Forms.Label();
            this.m_groupBoxPumpen3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_checkBoxPumpen = new System.Windows.Forms.CheckBox();
            this.m_labelPumpen3_1 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_2 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_3 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_4 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_5 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_6 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_7 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_8 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_9 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_10 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_11 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_12 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_13 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_14 = new System.Windows.Forms.Label();
            this.m_labelPumpen3_15 = new System.Windows.Forms.Label();
            this.m_groupBoxPumpen4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelPumpen4_1 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_2 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_3 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_4 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_5 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_6 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_7 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_8 = new System.Windows.Forms.Label();
            this.m_labelPumpen4_9 = new System.Windows.Forms.Label();
            this.m_groupBoxPumpen5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_labelPumpen5_1 = new System.Windows.Forms.Label();
            this.m_labelPumpen5_2 = new System.Windows.Forms.Label();
            this.m_labelPumpen5_3 = new System.Windows.Forms.Label();
            this.m_labelPumpen5_4 = new System.Windows.Forms.Label();
            this.m_labelPumpen5_5 = new System.Windows.Forms.Label();
            this.m_labelPumpen5_6 = new System.Windows.Forms.Label();
            this.m_labelPumpen5_7 = new System.Windows.Forms.Label();
            this.m_labelPumpen = new System.Windows.Forms.Label();
            this.m_backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.HeaderPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageErgebnisse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_mainPanel)).BeginInit();
            this.m_mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxverschiebung1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSpezifischeLeistungKuehlung)).BeginInit();
            this.m_panelSpezifischeLeistungKuehlung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxverschiebung3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxverschiebung2)).BeginInit();
            this.m_tabPageJahresbilanzen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen1)).BeginInit();
            this.m_groupBoxJahresbilanzen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen2)).BeginInit();
            this.m_groupBoxJahresbilanzen2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen3)).BeginInit();
            this.m_groupBoxJahresbilanzen3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen4)).BeginInit();
            this.m_groupBoxJahresbilanzen4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen5)).BeginInit();
            this.m_groupBoxJahresbilanzen5.SuspendLayout();
            this.m_tabPageAuslegung.SuspendLayout();
            this.m_flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung1)).BeginInit();
            this.m_groupBoxAuslegung1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung2)).BeginInit();
            this.m_groupBoxAuslegung2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung3)).BeginInit();
            this.m_groupBoxAuslegung3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung4)).BeginInit();
            this.m_groupBoxAuslegung4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung5)).BeginInit();
            this.m_groupBoxAuslegung5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung6)).BeginInit();
            this.m_groupBoxAuslegung6.SuspendLayout();
            this.m_tabPageSpezifische.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSpezifische1)).BeginInit();
            this.m_groupBoxSpezifische1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSpezifische2)).BeginInit();
            this.m_groupBoxSpezifische2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSpezifische3)).BeginInit();
            this.m_groupBoxSpezifische3.SuspendLayout();
            this.m_tabPagePumpen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen1)).BeginInit();
            this.m_groupBoxPumpen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen2)).BeginInit();
            this.m_groupBoxPumpen2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen3)).BeginInit();
            this.m_groupBoxPumpen3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen4)).BeginInit();
            this.m_groupBoxPumpen4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen5)).BeginInit();
            this.m_groupBoxPumpen5.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
            // 
            // m_button_save
            // 
            resources.ApplyResources(this.m_button_save, "m_button_save");
            this.m_button_save.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.m_button_save.Name = "m_button_save";
            this.m_button_save.Click += new System.EventHandler(this.OnButtonSave_Click);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPageErgebnisse);
            this.tabControl.Controls.Add(this.m_tabPageJahresbilanzen);
            this.tabControl.Controls.Add(this.m_tabPageAuslegung);
            this.tabControl.Controls.Add(this.m_tabPageSpezifische);
            this.tabControl.Controls.Add(this.m_tabPagePumpen);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageErgebnisse
            // 
            resources.ApplyResources(this.tabPageErgebnisse, "tabPageErgebnisse");
            this.tabPageErgebnisse.BackColor = System.Drawing.Color.White;
            this.tabPageErgebnisse.Controls.Add(this.m_mainPanel);
            this.tabPageErgebnisse.Controls.Add(this.m_panelSpezifischeLeistungKuehlung);
            this.tabPageErgebnisse.Name = "tabPageErgebnisse";
            // 
            // m_mainPanel
            // 
            resources.ApplyResources(this.m_mainPanel, "m_mainPanel");
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse1);
            this.m_mainPanel.Controls.Add(this.m_textBoxErgebnisse);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse2);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse3);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse4);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse5);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse6);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse7);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse8);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse9);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse10);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse11);
            this.m_mainPanel.Controls.Add(this.m_pictureBoxverschiebung1);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse12);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse13);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse14);
            this.m_mainPanel.Controls.Add(this.m_labelErgebnisse15);
            this.m_mainPanel.Name = "m_mainPanel";
            // 
            // m_labelErgebnisse1
            // 
            resources.ApplyResources(this.m_labelErgebnisse1, "m_labelErgebnisse1");
            this.m_labelErgebnisse1.Name = "m_labelErgebnisse1";
            // 
            // m_textBoxErgebnisse
            // 
            resources.ApplyResources(this.m_textBoxErgebnisse, "m_textBoxErgebnisse");
            this.m_textBoxErgebnisse.Name = "m_textBoxErgebnisse";
            this.m_textBoxErgebnisse.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTextBoxErgebnisse_KeyUp);
            this.m_textBoxErgebnisse.Leave += new System.EventHandler(this.OnTextBoxErgebnisse_Leave);
            // 
            // m_labelErgebnisse2
            // 
            resources.ApplyResources(this.m_labelErgebnisse2, "m_labelErgebnisse2");
            this.m_labelErgebnisse2.ForeColor = System.Drawing.Color.Black;
            this.m_labelErgebnisse2.Name = "m_labelErgebnisse2";
            // 
            // m_labelErgebnisse3
            // 
            resources.ApplyResources(this.m_labelErgebnisse3, "m_labelErgebnisse3");
            this.m_labelErgebnisse3.Name = "m_labelErgebnisse3";
            // 
            // m_labelErgebnisse4
            // 
            resources.ApplyResources(this.m_labelErgebnisse4, "m_labelErgebnisse4");
            this.m_labelErgebnisse4.Name = "m_labelErgebnisse4";
            // 
            // m_labelErgebnisse5
            // 
            resources.ApplyResources(this.m_labelErgebnisse5, "m_labelErgebnisse5");
            this.m_labelErgebnisse5.Name = "m_labelErgebnisse5";
            // 
            // m_labelErgebnisse6
            // 
            resources.ApplyResources(this.m_labelErgebnisse6, "m_labelErgebnisse6");
            this.m_labelErgebnisse6.Name = "m_labelErgebnisse6";
            // 
            // m_labelErgebnisse7
            // 
            resources.ApplyResources(this.m_labelErgebnisse7, "m_labelErgebnisse7");
            this.m_labelErgebnisse7.Name = "m_labelErgebnisse7";
            // 
            // m_labelErgebnisse8
            // 
            resources.ApplyResources(this.m_labelErgebnisse8, "m_labelErgebnisse8");
            this.m_labelErgebnisse8.Name = "m_labelErgebnisse8";
            // 
            // m_labelErgebnisse9
            // 
            resources.ApplyResources(this.m_labelErgebnisse9, "m_labelErgebnisse9");
            this.m_labelErgebnisse9.ForeColor = System.Drawing.Color.Black;
            this.m_labelErgebnisse9.Name = "m_labelErgebnisse9";
            // 
            // m_labelErgebnisse10
            // 
            resources.ApplyResources(this.m_labelErgebnisse10, "m_labelErgebnisse10");
            this.m_labelErgebnisse10.ForeColor = System.Drawing.Color.Black;
            this.m_labelErgebnisse10.Name = "m_labelErgebnisse10";
            // 
            // m_labelErgebnisse11
            // 
            resources.ApplyResources(this.m_labelErgebnisse11, "m_labelErgebnisse11");
            this.m_labelErgebnisse11.ForeColor = System.Drawing.Color.Black;
            this.m_labelErgebnisse11.Name = "m_labelErgebnisse11";
            // 
            // m_pictureBoxverschiebung1
            // 
            this.m_pictureBoxverschiebung1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.m_pictureBoxverschiebung1, "m_pictureBoxverschiebung1");
            this.m_pictureBoxverschiebung1.Name = "m_pictureBoxverschiebung1";
            this.m_pictureBoxverschiebung1.TabStop = false;
            this.m_pictureBoxverschiebung1.Click += new System.EventHandler(this.OnPictureBoxverschiebung1_Click);
            // 
            // m_labelErgebnisse12
            // 
            resources.ApplyResources(this.m_labelErgebnisse12, "m_labelErgebnisse12");
            this.m_labelErgebnisse12.Name = "m_labelErgebnisse12";
            // 
            // m_labelErgebnisse13
            // 
            resources.ApplyResources(this.m_labelErgebnisse13, "m_labelErgebnisse13");
            this.m_labelErgebnisse13.Name = "m_labelErgebnisse13";
            // 
            // m_labelErgebnisse14
            // 
            resources.ApplyResources(this.m_labelErgebnisse14, "m_labelErgebnisse14");
            this.m_labelErgebnisse14.Name = "m_labelErgebnisse14";
            // 
            // m_labelErgebnisse15
            // 
            resources.ApplyResources(this.m_labelErgebnisse15, "m_labelErgebnisse15");
            this.m_labelErgebnisse15.Name = "m_labelErgebnisse15";
            // 
            // m_panelSpezifischeLeistungKuehlung
            // 
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_labelMaximaleBedarfsleistungSpezifisch);
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_pictureBoxverschiebung3);
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_pictureBoxverschiebung2);
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_labelEntzugsenergiesumme);
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_labelEntzugsleistungSpezifisch);
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_labelEntzugsenergieSpezifisch);
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_labelSpezifischeLeistungKuehlung1);
            this.m_panelSpezifischeLeistungKuehlung.Controls.Add(this.m_labelSpezifischeLeistungKuehlung2);
            resources.ApplyResources(this.m_panelSpezifischeLeistungKuehlung, "m_panelSpezifischeLeistungKuehlung");
            this.m_panelSpezifischeLeistungKuehlung.Name = "m_panelSpezifischeLeistungKuehlung";
            // 
            // m_labelMaximaleBedarfsleistungSpezifisch
            // 
            resources.ApplyResources(this.m_labelMaximaleBedarfsleistungSpezifisch, "m_labelMaximaleBedarfsleistungSpezifisch");
            this.m_labelMaximaleBedarfsleistungSpezifisch.Name = "m_labelMaximaleBedarfsleistungSpezifisch";
            // 
            // m_pictureBoxverschiebung3
            // 
            this.m_pictureBoxverschiebung3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.m_pictureBoxverschiebung3, "m_pictureBoxverschiebung3");
            this.m_pictureBoxverschiebung3.Name = "m_pictureBoxverschiebung3";
            this.m_pictureBoxverschiebung3.TabStop = false;
            this.m_pictureBoxverschiebung3.Click += new System.EventHandler(this.OnPictureBoxverschiebung3_Click);
            // 
            // m_pictureBoxverschiebung2
            // 
            this.m_pictureBoxverschiebung2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.m_pictureBoxverschiebung2, "m_pictureBoxverschiebung2");
            this.m_pictureBoxverschiebung2.Name = "m_pictureBoxverschiebung2";
            this.m_pictureBoxverschiebung2.TabStop = false;
            this.m_pictureBoxverschiebung2.Click += new System.EventHandler(this.OnPictureBoxverschiebung2_Click);
            // 
            // m_labelEntzugsenergiesumme
            // 
            resources.ApplyResources(this.m_labelEntzugsenergiesumme, "m_labelEntzugsenergiesumme");
            this.m_labelEntzugsenergiesumme.Name = "m_labelEntzugsenergiesumme";
            // 
            // m_labelEntzugsleistungSpezifisch
            // 
            resources.ApplyResources(this.m_labelEntzugsleistungSpezifisch, "m_labelEntzugsleistungSpezifisch");
            this.m_labelEntzugsleistungSpezifisch.Name = "m_labelEntzugsleistungSpezifisch";
            // 
            // m_labelEntzugsenergieSpezifisch
            // 
            resources.ApplyResources(this.m_labelEntzugsenergieSpezifisch, "m_labelEntzugsenergieSpezifisch");
            this.m_labelEntzugsenergieSpezifisch.Name = "m_labelEntzugsenergieSpezifisch";
            // 
            // m_labelSpezifischeLeistungKuehlung1
            // 
            resources.ApplyResources(this.m_labelSpezifischeLeistungKuehlung1, "m_labelSpezifischeLeistungKuehlung1");
            this.m_labelSpezifischeLeistungKuehlung1.Name = "m_labelSpezifischeLeistungKuehlung1";
            // 
            // m_labelSpezifischeLeistungKuehlung2
            // 
            resources.ApplyResources(this.m_labelSpezifischeLeistungKuehlung2, "m_labelSpezifischeLeistungKuehlung2");
            this.m_labelSpezifischeLeistungKuehlung2.Name = "m_labelSpezifischeLeistungKuehlung2";
            // 
            // m_tabPageJahresbilanzen
            // 
            resources.ApplyResources(this.m_tabPageJahresbilanzen, "m_tabPageJahresbilanzen");
            this.m_tabPageJahresbilanzen.Controls.Add(this.m_groupBoxJahresbilanzen1);
            this.m_tabPageJahresbilanzen.Controls.Add(this.m_groupBoxJahresbilanzen2);
            this.m_tabPageJahresbilanzen.Controls.Add(this.m_groupBoxJahresbilanzen3);
            this.m_tabPageJahresbilanzen.Controls.Add(this.m_groupBoxJahresbilanzen4);
            this.m_tabPageJahresbilanzen.Controls.Add(this.m_groupBoxJahresbilanzen5);
            this.m_tabPageJahresbilanzen.Name = "m_tabPageJahresbilanzen";
            this.m_tabPageJahresbilanzen.UseVisualStyleBackColor = true;
            // 
            // m_groupBoxJahresbilanzen1
            // 
            resources.ApplyResources(this.m_groupBoxJahresbilanzen1, "m_groupBoxJahresbilanzen1");
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_1);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_2);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_3);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_4);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_5);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_6);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_7);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_8);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_9);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_10);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_11);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_12);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_13);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_14);
            this.m_groupBoxJahresbilanzen1.Controls.Add(this.m_labelJahresbilanzen1_15);
            this.m_groupBoxJahresbilanzen1.Name = "m_groupBoxJahresbilanzen1";
            // 
            // m_labelJahresbilanzen1_1
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_1, "m_labelJahresbilanzen1_1");
            this.m_labelJahresbilanzen1_1.Name = "m_labelJahresbilanzen1_1";
            // 
            // m_labelJahresbilanzen1_2
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_2, "m_labelJahresbilanzen1_2");
            this.m_labelJahresbilanzen1_2.Name = "m_labelJahresbilanzen1_2";
            // 
            // m_labelJahresbilanzen1_3
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_3, "m_labelJahresbilanzen1_3");
            this.m_labelJahresbilanzen1_3.Name = "m_labelJahresbilanzen1_3";
            // 
            // m_labelJahresbilanzen1_4
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_4, "m_labelJahresbilanzen1_4");
            this.m_labelJahresbilanzen1_4.Name = "m_labelJahresbilanzen1_4";
            // 
            // m_labelJahresbilanzen1_5
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_5, "m_labelJahresbilanzen1_5");
            this.m_labelJahresbilanzen1_5.Name = "m_labelJahresbilanzen1_5";
            // 
            // m_labelJahresbilanzen1_6
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_6, "m_labelJahresbilanzen1_6");
            this.m_labelJahresbilanzen1_6.Name = "m_labelJahresbilanzen1_6";
            // 
            // m_labelJahresbilanzen1_7
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_7, "m_labelJahresbilanzen1_7");
            this.m_labelJahresbilanzen1_7.Name = "m_labelJahresbilanzen1_7";
            // 
            // m_labelJahresbilanzen1_8
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_8, "m_labelJahresbilanzen1_8");
            this.m_labelJahresbilanzen1_8.Name = "m_labelJahresbilanzen1_8";
            // 
            // m_labelJahresbilanzen1_9
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_9, "m_labelJahresbilanzen1_9");
            this.m_labelJahresbilanzen1_9.Name = "m_labelJahresbilanzen1_9";
            // 
            // m_labelJahresbilanzen1_10
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_10, "m_labelJahresbilanzen1_10");
            this.m_labelJahresbilanzen1_10.Name = "m_labelJahresbilanzen1_10";
            // 
            // m_labelJahresbilanzen1_11
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_11, "m_labelJahresbilanzen1_11");
            this.m_labelJahresbilanzen1_11.Name = "m_labelJahresbilanzen1_11";
            // 
            // m_labelJahresbilanzen1_12
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_12, "m_labelJahresbilanzen1_12");
            this.m_labelJahresbilanzen1_12.Name = "m_labelJahresbilanzen1_12";
            // 
            // m_labelJahresbilanzen1_13
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_13, "m_labelJahresbilanzen1_13");
            this.m_labelJahresbilanzen1_13.Name = "m_labelJahresbilanzen1_13";
            // 
            // m_labelJahresbilanzen1_14
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_14, "m_labelJahresbilanzen1_14");
            this.m_labelJahresbilanzen1_14.Name = "m_labelJahresbilanzen1_14";
            // 
            // m_labelJahresbilanzen1_15
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen1_15, "m_labelJahresbilanzen1_15");
            this.m_labelJahresbilanzen1_15.Name = "m_labelJahresbilanzen1_15";
            // 
            // m_groupBoxJahresbilanzen2
            // 
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_1);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_2);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_3);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_4);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_5);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_6);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_7);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_8);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_9);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_10);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_11);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_12);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_13);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_14);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_15);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_16);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_17);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_18);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_19);
            this.m_groupBoxJahresbilanzen2.Controls.Add(this.m_labelJahresbilanzen2_20);
            resources.ApplyResources(this.m_groupBoxJahresbilanzen2, "m_groupBoxJahresbilanzen2");
            this.m_groupBoxJahresbilanzen2.Name = "m_groupBoxJahresbilanzen2";
            // 
            // m_labelJahresbilanzen2_1
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_1, "m_labelJahresbilanzen2_1");
            this.m_labelJahresbilanzen2_1.Name = "m_labelJahresbilanzen2_1";
            // 
            // m_labelJahresbilanzen2_2
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_2, "m_labelJahresbilanzen2_2");
            this.m_labelJahresbilanzen2_2.Name = "m_labelJahresbilanzen2_2";
            // 
            // m_labelJahresbilanzen2_3
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_3, "m_labelJahresbilanzen2_3");
            this.m_labelJahresbilanzen2_3.Name = "m_labelJahresbilanzen2_3";
            // 
            // m_labelJahresbilanzen2_4
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_4, "m_labelJahresbilanzen2_4");
            this.m_labelJahresbilanzen2_4.Name = "m_labelJahresbilanzen2_4";
            // 
            // m_labelJahresbilanzen2_5
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_5, "m_labelJahresbilanzen2_5");
            this.m_labelJahresbilanzen2_5.Name = "m_labelJahresbilanzen2_5";
            // 
            // m_labelJahresbilanzen2_6
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_6, "m_labelJahresbilanzen2_6");
            this.m_labelJahresbilanzen2_6.Name = "m_labelJahresbilanzen2_6";
            // 
            // m_labelJahresbilanzen2_7
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_7, "m_labelJahresbilanzen2_7");
            this.m_labelJahresbilanzen2_7.Name = "m_labelJahresbilanzen2_7";
            // 
            // m_labelJahresbilanzen2_8
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_8, "m_labelJahresbilanzen2_8");
            this.m_labelJahresbilanzen2_8.Name = "m_labelJahresbilanzen2_8";
            // 
            // m_labelJahresbilanzen2_9
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_9, "m_labelJahresbilanzen2_9");
            this.m_labelJahresbilanzen2_9.Name = "m_labelJahresbilanzen2_9";
            // 
            // m_labelJahresbilanzen2_10
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_10, "m_labelJahresbilanzen2_10");
            this.m_labelJahresbilanzen2_10.Name = "m_labelJahresbilanzen2_10";
            // 
            // m_labelJahresbilanzen2_11
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_11, "m_labelJahresbilanzen2_11");
            this.m_labelJahresbilanzen2_11.Name = "m_labelJahresbilanzen2_11";
            // 
            // m_labelJahresbilanzen2_12
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_12, "m_labelJahresbilanzen2_12");
            this.m_labelJahresbilanzen2_12.Name = "m_labelJahresbilanzen2_12";
            // 
            // m_labelJahresbilanzen2_13
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_13, "m_labelJahresbilanzen2_13");
            this.m_labelJahresbilanzen2_13.Name = "m_labelJahresbilanzen2_13";
            // 
            // m_labelJahresbilanzen2_14
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_14, "m_labelJahresbilanzen2_14");
            this.m_labelJahresbilanzen2_14.Name = "m_labelJahresbilanzen2_14";
            // 
            // m_labelJahresbilanzen2_15
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_15, "m_labelJahresbilanzen2_15");
            this.m_labelJahresbilanzen2_15.Name = "m_labelJahresbilanzen2_15";
            // 
            // m_labelJahresbilanzen2_16
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_16, "m_labelJahresbilanzen2_16");
            this.m_labelJahresbilanzen2_16.Name = "m_labelJahresbilanzen2_16";
            // 
            // m_labelJahresbilanzen2_17
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_17, "m_labelJahresbilanzen2_17");
            this.m_labelJahresbilanzen2_17.Name = "m_labelJahresbilanzen2_17";
            // 
            // m_labelJahresbilanzen2_18
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_18, "m_labelJahresbilanzen2_18");
            this.m_labelJahresbilanzen2_18.Name = "m_labelJahresbilanzen2_18";
            // 
            // m_labelJahresbilanzen2_19
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_19, "m_labelJahresbilanzen2_19");
            this.m_labelJahresbilanzen2_19.Name = "m_labelJahresbilanzen2_19";
            // 
            // m_labelJahresbilanzen2_20
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen2_20, "m_labelJahresbilanzen2_20");
            this.m_labelJahresbilanzen2_20.Name = "m_labelJahresbilanzen2_20";
            // 
            // m_groupBoxJahresbilanzen3
            // 
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_1);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_2);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_3);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_4);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_5);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_6);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_7);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_8);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_9);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_10);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_11);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_12);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_13);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_14);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_15);
            this.m_groupBoxJahresbilanzen3.Controls.Add(this.m_labelJahresbilanzen3_16);
            resources.ApplyResources(this.m_groupBoxJahresbilanzen3, "m_groupBoxJahresbilanzen3");
            this.m_groupBoxJahresbilanzen3.Name = "m_groupBoxJahresbilanzen3";
            // 
            // m_labelJahresbilanzen3_1
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_1, "m_labelJahresbilanzen3_1");
            this.m_labelJahresbilanzen3_1.Name = "m_labelJahresbilanzen3_1";
            // 
            // m_labelJahresbilanzen3_2
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_2, "m_labelJahresbilanzen3_2");
            this.m_labelJahresbilanzen3_2.Name = "m_labelJahresbilanzen3_2";
            // 
            // m_labelJahresbilanzen3_3
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_3, "m_labelJahresbilanzen3_3");
            this.m_labelJahresbilanzen3_3.Name = "m_labelJahresbilanzen3_3";
            // 
            // m_labelJahresbilanzen3_4
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_4, "m_labelJahresbilanzen3_4");
            this.m_labelJahresbilanzen3_4.Name = "m_labelJahresbilanzen3_4";
            // 
            // m_labelJahresbilanzen3_5
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_5, "m_labelJahresbilanzen3_5");
            this.m_labelJahresbilanzen3_5.Name = "m_labelJahresbilanzen3_5";
            // 
            // m_labelJahresbilanzen3_6
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_6, "m_labelJahresbilanzen3_6");
            this.m_labelJahresbilanzen3_6.Name = "m_labelJahresbilanzen3_6";
            // 
            // m_labelJahresbilanzen3_7
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_7, "m_labelJahresbilanzen3_7");
            this.m_labelJahresbilanzen3_7.Name = "m_labelJahresbilanzen3_7";
            // 
            // m_labelJahresbilanzen3_8
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_8, "m_labelJahresbilanzen3_8");
            this.m_labelJahresbilanzen3_8.Name = "m_labelJahresbilanzen3_8";
            // 
            // m_labelJahresbilanzen3_9
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_9, "m_labelJahresbilanzen3_9");
            this.m_labelJahresbilanzen3_9.Name = "m_labelJahresbilanzen3_9";
            // 
            // m_labelJahresbilanzen3_10
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_10, "m_labelJahresbilanzen3_10");
            this.m_labelJahresbilanzen3_10.Name = "m_labelJahresbilanzen3_10";
            // 
            // m_labelJahresbilanzen3_11
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_11, "m_labelJahresbilanzen3_11");
            this.m_labelJahresbilanzen3_11.Name = "m_labelJahresbilanzen3_11";
            // 
            // m_labelJahresbilanzen3_12
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_12, "m_labelJahresbilanzen3_12");
            this.m_labelJahresbilanzen3_12.Name = "m_labelJahresbilanzen3_12";
            // 
            // m_labelJahresbilanzen3_13
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_13, "m_labelJahresbilanzen3_13");
            this.m_labelJahresbilanzen3_13.Name = "m_labelJahresbilanzen3_13";
            // 
            // m_labelJahresbilanzen3_14
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_14, "m_labelJahresbilanzen3_14");
            this.m_labelJahresbilanzen3_14.Name = "m_labelJahresbilanzen3_14";
            // 
            // m_labelJahresbilanzen3_15
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_15, "m_labelJahresbilanzen3_15");
            this.m_labelJahresbilanzen3_15.Name = "m_labelJahresbilanzen3_15";
            // 
            // m_labelJahresbilanzen3_16
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen3_16, "m_labelJahresbilanzen3_16");
            this.m_labelJahresbilanzen3_16.Name = "m_labelJahresbilanzen3_16";
            // 
            // m_groupBoxJahresbilanzen4
            // 
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_1);
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_2);
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_3);
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_4);
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_5);
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_6);
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_7);
            this.m_groupBoxJahresbilanzen4.Controls.Add(this.m_labelJahresbilanzen4_8);
            resources.ApplyResources(this.m_groupBoxJahresbilanzen4, "m_groupBoxJahresbilanzen4");
            this.m_groupBoxJahresbilanzen4.Name = "m_groupBoxJahresbilanzen4";
            // 
            // m_labelJahresbilanzen4_1
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_1, "m_labelJahresbilanzen4_1");
            this.m_labelJahresbilanzen4_1.Name = "m_labelJahresbilanzen4_1";
            // 
            // m_labelJahresbilanzen4_2
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_2, "m_labelJahresbilanzen4_2");
            this.m_labelJahresbilanzen4_2.Name = "m_labelJahresbilanzen4_2";
            // 
            // m_labelJahresbilanzen4_3
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_3, "m_labelJahresbilanzen4_3");
            this.m_labelJahresbilanzen4_3.Name = "m_labelJahresbilanzen4_3";
            // 
            // m_labelJahresbilanzen4_4
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_4, "m_labelJahresbilanzen4_4");
            this.m_labelJahresbilanzen4_4.Name = "m_labelJahresbilanzen4_4";
            // 
            // m_labelJahresbilanzen4_5
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_5, "m_labelJahresbilanzen4_5");
            this.m_labelJahresbilanzen4_5.Name = "m_labelJahresbilanzen4_5";
            // 
            // m_labelJahresbilanzen4_6
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_6, "m_labelJahresbilanzen4_6");
            this.m_labelJahresbilanzen4_6.Name = "m_labelJahresbilanzen4_6";
            // 
            // m_labelJahresbilanzen4_7
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_7, "m_labelJahresbilanzen4_7");
            this.m_labelJahresbilanzen4_7.Name = "m_labelJahresbilanzen4_7";
            // 
            // m_labelJahresbilanzen4_8
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen4_8, "m_labelJahresbilanzen4_8");
            this.m_labelJahresbilanzen4_8.Name = "m_labelJahresbilanzen4_8";
            // 
            // m_groupBoxJahresbilanzen5
            // 
            resources.ApplyResources(this.m_groupBoxJahresbilanzen5, "m_groupBoxJahresbilanzen5");
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_1);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_2);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_3);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_4);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_5);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_6);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_7);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_8);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_9);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_10);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_11);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_12);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_13);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_14);
            this.m_groupBoxJahresbilanzen5.Controls.Add(this.m_labelJahresbilanzen5_15);
            this.m_groupBoxJahresbilanzen5.Name = "m_groupBoxJahresbilanzen5";
            // 
            // m_labelJahresbilanzen5_1
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_1, "m_labelJahresbilanzen5_1");
            this.m_labelJahresbilanzen5_1.Name = "m_labelJahresbilanzen5_1";
            // 
            // m_labelJahresbilanzen5_2
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_2, "m_labelJahresbilanzen5_2");
            this.m_labelJahresbilanzen5_2.Name = "m_labelJahresbilanzen5_2";
            // 
            // m_labelJahresbilanzen5_3
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_3, "m_labelJahresbilanzen5_3");
            this.m_labelJahresbilanzen5_3.Name = "m_labelJahresbilanzen5_3";
            // 
            // m_labelJahresbilanzen5_4
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_4, "m_labelJahresbilanzen5_4");
            this.m_labelJahresbilanzen5_4.Name = "m_labelJahresbilanzen5_4";
            // 
            // m_labelJahresbilanzen5_5
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_5, "m_labelJahresbilanzen5_5");
            this.m_labelJahresbilanzen5_5.Name = "m_labelJahresbilanzen5_5";
            // 
            // m_labelJahresbilanzen5_6
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_6, "m_labelJahresbilanzen5_6");
            this.m_labelJahresbilanzen5_6.Name = "m_labelJahresbilanzen5_6";
            // 
            // m_labelJahresbilanzen5_7
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_7, "m_labelJahresbilanzen5_7");
            this.m_labelJahresbilanzen5_7.Name = "m_labelJahresbilanzen5_7";
            // 
            // m_labelJahresbilanzen5_8
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_8, "m_labelJahresbilanzen5_8");
            this.m_labelJahresbilanzen5_8.Name = "m_labelJahresbilanzen5_8";
            // 
            // m_labelJahresbilanzen5_9
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_9, "m_labelJahresbilanzen5_9");
            this.m_labelJahresbilanzen5_9.Name = "m_labelJahresbilanzen5_9";
            // 
            // m_labelJahresbilanzen5_10
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_10, "m_labelJahresbilanzen5_10");
            this.m_labelJahresbilanzen5_10.Name = "m_labelJahresbilanzen5_10";
            // 
            // m_labelJahresbilanzen5_11
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_11, "m_labelJahresbilanzen5_11");
            this.m_labelJahresbilanzen5_11.Name = "m_labelJahresbilanzen5_11";
            // 
            // m_labelJahresbilanzen5_12
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_12, "m_labelJahresbilanzen5_12");
            this.m_labelJahresbilanzen5_12.Name = "m_labelJahresbilanzen5_12";
            // 
            // m_labelJahresbilanzen5_13
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_13, "m_labelJahresbilanzen5_13");
            this.m_labelJahresbilanzen5_13.Name = "m_labelJahresbilanzen5_13";
            // 
            // m_labelJahresbilanzen5_14
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_14, "m_labelJahresbilanzen5_14");
            this.m_labelJahresbilanzen5_14.Name = "m_labelJahresbilanzen5_14";
            // 
            // m_labelJahresbilanzen5_15
            // 
            resources.ApplyResources(this.m_labelJahresbilanzen5_15, "m_labelJahresbilanzen5_15");
            this.m_labelJahresbilanzen5_15.Name = "m_labelJahresbilanzen5_15";
            // 
            // m_tabPageAuslegung
            // 
            this.m_tabPageAuslegung.Controls.Add(this.m_flowLayoutPanel1);
            this.m_tabPageAuslegung.Controls.Add(this.m_groupBoxAuslegung5);
            this.m_tabPageAuslegung.Controls.Add(this.m_groupBoxAuslegung6);
            resources.ApplyResources(this.m_tabPageAuslegung, "m_tabPageAuslegung");
            this.m_tabPageAuslegung.Name = "m_tabPageAuslegung";
            this.m_tabPageAuslegung.UseVisualStyleBackColor = true;
            // 
            // m_flowLayoutPanel1
            // 
            this.m_flowLayoutPanel1.Controls.Add(this.m_groupBoxAuslegung1);
            this.m_flowLayoutPanel1.Controls.Add(this.m_groupBoxAuslegung2);
            this.m_flowLayoutPanel1.Controls.Add(this.m_groupBoxAuslegung3);
            this.m_flowLayoutPanel1.Controls.Add(this.m_groupBoxAuslegung4);
            resources.ApplyResources(this.m_flowLayoutPanel1, "m_flowLayoutPanel1");
            this.m_flowLayoutPanel1.Name = "m_flowLayoutPanel1";
            // 
            // m_groupBoxAuslegung1
            // 
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_1);
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_2);
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_3);
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_4);
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_5);
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_6);
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_7);
            this.m_groupBoxAuslegung1.Controls.Add(this.m_labelAuslegung1_8);
            resources.ApplyResources(this.m_groupBoxAuslegung1, "m_groupBoxAuslegung1");
            this.m_groupBoxAuslegung1.Name = "m_groupBoxAuslegung1";
            // 
            // m_labelAuslegung1_1
            // 
            resources.ApplyResources(this.m_labelAuslegung1_1, "m_labelAuslegung1_1");
            this.m_labelAuslegung1_1.Name = "m_labelAuslegung1_1";
            // 
            // m_labelAuslegung1_2
            // 
            resources.ApplyResources(this.m_labelAuslegung1_2, "m_labelAuslegung1_2");
            this.m_labelAuslegung1_2.Name = "m_labelAuslegung1_2";
            // 
            // m_labelAuslegung1_3
            // 
            resources.ApplyResources(this.m_labelAuslegung1_3, "m_labelAuslegung1_3");
            this.m_labelAuslegung1_3.Name = "m_labelAuslegung1_3";
            // 
            // m_labelAuslegung1_4
            // 
            resources.ApplyResources(this.m_labelAuslegung1_4, "m_labelAuslegung1_4");
            this.m_labelAuslegung1_4.Name = "m_labelAuslegung1_4";
            // 
            // m_labelAuslegung1_5
            // 
            resources.ApplyResources(this.m_labelAuslegung1_5, "m_labelAuslegung1_5");
            this.m_labelAuslegung1_5.Name = "m_labelAuslegung1_5";
            // 
            // m_labelAuslegung1_6
            // 
            resources.ApplyResources(this.m_labelAuslegung1_6, "m_labelAuslegung1_6");
            this.m_labelAuslegung1_6.Name = "m_labelAuslegung1_6";
            // 
            // m_labelAuslegung1_7
            // 
            resources.ApplyResources(this.m_labelAuslegung1_7, "m_labelAuslegung1_7");
            this.m_labelAuslegung1_7.Name = "m_labelAuslegung1_7";
            // 
            // m_labelAuslegung1_8
            // 
            resources.ApplyResources(this.m_labelAuslegung1_8, "m_labelAuslegung1_8");
            this.m_labelAuslegung1_8.Name = "m_labelAuslegung1_8";
            // 
            // m_groupBoxAuslegung2
            // 
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_1);
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_2);
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_3);
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_4);
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_5);
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_6);
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_7);
            this.m_groupBoxAuslegung2.Controls.Add(this.m_labelAuslegung2_8);
            resources.ApplyResources(this.m_groupBoxAuslegung2, "m_groupBoxAuslegung2");
            this.m_groupBoxAuslegung2.Name = "m_groupBoxAuslegung2";
            // 
            // m_labelAuslegung2_1
            // 
            resources.ApplyResources(this.m_labelAuslegung2_1, "m_labelAuslegung2_1");
            this.m_labelAuslegung2_1.Name = "m_labelAuslegung2_1";
            // 
            // m_labelAuslegung2_2
            // 
            resources.ApplyResources(this.m_labelAuslegung2_2, "m_labelAuslegung2_2");
            this.m_labelAuslegung2_2.Name = "m_labelAuslegung2_2";
            // 
            // m_labelAuslegung2_3
            // 
            resources.ApplyResources(this.m_labelAuslegung2_3, "m_labelAuslegung2_3");
            this.m_labelAuslegung2_3.Name = "m_labelAuslegung2_3";
            // 
            // m_labelAuslegung2_4
            // 
            resources.ApplyResources(this.m_labelAuslegung2_4, "m_labelAuslegung2_4");
            this.m_labelAuslegung2_4.Name = "m_labelAuslegung2_4";
            // 
            // m_labelAuslegung2_5
            // 
            resources.ApplyResources(this.m_labelAuslegung2_5, "m_labelAuslegung2_5");
            this.m_labelAuslegung2_5.Name = "m_labelAuslegung2_5";
            // 
            // m_labelAuslegung2_6
            // 
            resources.ApplyResources(this.m_labelAuslegung2_6, "m_labelAuslegung2_6");
            this.m_labelAuslegung2_6.Name = "m_labelAuslegung2_6";
            // 
            // m_labelAuslegung2_7
            // 
            resources.ApplyResources(this.m_labelAuslegung2_7, "m_labelAuslegung2_7");
            this.m_labelAuslegung2_7.Name = "m_labelAuslegung2_7";
            // 
            // m_labelAuslegung2_8
            // 
            resources.ApplyResources(this.m_labelAuslegung2_8, "m_labelAuslegung2_8");
            this.m_labelAuslegung2_8.Name = "m_labelAuslegung2_8";
            // 
            // m_groupBoxAuslegung3
            // 
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_1);
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_2);
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_3);
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_4);
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_5);
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_6);
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_7);
            this.m_groupBoxAuslegung3.Controls.Add(this.m_labelAuslegung3_8);
            resources.ApplyResources(this.m_groupBoxAuslegung3, "m_groupBoxAuslegung3");
            this.m_groupBoxAuslegung3.Name = "m_groupBoxAuslegung3";
            // 
            // m_labelAuslegung3_1
            // 
            resources.ApplyResources(this.m_labelAuslegung3_1, "m_labelAuslegung3_1");
            this.m_labelAuslegung3_1.Name = "m_labelAuslegung3_1";
            // 
            // m_labelAuslegung3_2
            // 
            resources.ApplyResources(this.m_labelAuslegung3_2, "m_labelAuslegung3_2");
            this.m_labelAuslegung3_2.Name = "m_labelAuslegung3_2";
            // 
            // m_labelAuslegung3_3
            // 
            resources.ApplyResources(this.m_labelAuslegung3_3, "m_labelAuslegung3_3");
            this.m_labelAuslegung3_3.Name = "m_labelAuslegung3_3";
            // 
            // m_labelAuslegung3_4
            // 
            resources.ApplyResources(this.m_labelAuslegung3_4, "m_labelAuslegung3_4");
            this.m_labelAuslegung3_4.Name = "m_labelAuslegung3_4";
            // 
            // m_labelAuslegung3_5
            // 
            resources.ApplyResources(this.m_labelAuslegung3_5, "m_labelAuslegung3_5");
            this.m_labelAuslegung3_5.Name = "m_labelAuslegung3_5";
            // 
            // m_labelAuslegung3_6
            // 
            resources.ApplyResources(this.m_labelAuslegung3_6, "m_labelAuslegung3_6");
            this.m_labelAuslegung3_6.Name = "m_labelAuslegung3_6";
            // 
            // m_labelAuslegung3_7
            // 
            resources.ApplyResources(this.m_labelAuslegung3_7, "m_labelAuslegung3_7");
            this.m_labelAuslegung3_7.Name = "m_labelAuslegung3_7";
            // 
            // m_labelAuslegung3_8
            // 
            resources.ApplyResources(this.m_labelAuslegung3_8, "m_labelAuslegung3_8");
            this.m_labelAuslegung3_8.Name = "m_labelAuslegung3_8";
            // 
            // m_groupBoxAuslegung4
            // 
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_1);
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_2);
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_3);
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_4);
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_5);
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_6);
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_7);
            this.m_groupBoxAuslegung4.Controls.Add(this.m_labelAuslegung4_8);
            resources.ApplyResources(this.m_groupBoxAuslegung4, "m_groupBoxAuslegung4");
            this.m_groupBoxAuslegung4.Name = "m_groupBoxAuslegung4";
            // 
            // m_labelAuslegung4_1
            // 
            resources.ApplyResources(this.m_labelAuslegung4_1, "m_labelAuslegung4_1");
            this.m_labelAuslegung4_1.Name = "m_labelAuslegung4_1";
            // 
            // m_labelAuslegung4_2
            // 
            resources.ApplyResources(this.m_labelAuslegung4_2, "m_labelAuslegung4_2");
            this.m_labelAuslegung4_2.Name = "m_labelAuslegung4_2";
            // 
            // m_labelAuslegung4_3
            // 
            resources.ApplyResources(this.m_labelAuslegung4_3, "m_labelAuslegung4_3");
            this.m_labelAuslegung4_3.Name = "m_labelAuslegung4_3";
            // 
            // m_labelAuslegung4_4
            // 
            resources.ApplyResources(this.m_labelAuslegung4_4, "m_labelAuslegung4_4");
            this.m_labelAuslegung4_4.Name = "m_labelAuslegung4_4";
            // 
            // m_labelAuslegung4_5
            // 
            resources.ApplyResources(this.m_labelAuslegung4_5, "m_labelAuslegung4_5");
            this.m_labelAuslegung4_5.Name = "m_labelAuslegung4_5";
            // 
            // m_labelAuslegung4_6
            // 
            resources.ApplyResources(this.m_labelAuslegung4_6, "m_labelAuslegung4_6");
            this.m_labelAuslegung4_6.Name = "m_labelAuslegung4_6";
            // 
            // m_labelAuslegung4_7
            // 
            resources.ApplyResources(this.m_labelAuslegung4_7, "m_labelAuslegung4_7");
            this.m_labelAuslegung4_7.Name = "m_labelAuslegung4_7";
            // 
            // m_labelAuslegung4_8
            // 
            resources.ApplyResources(this.m_labelAuslegung4_8, "m_labelAuslegung4_8");
            this.m_labelAuslegung4_8.Name = "m_labelAuslegung4_8";
            // 
            // m_groupBoxAuslegung5
            // 
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_1);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_2);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_3);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_4);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_5);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_6);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_7);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_8);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_9);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_10);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_11);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_12);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_13);
            this.m_groupBoxAuslegung5.Controls.Add(this.m_labelAuslegung5_14);
            resources.ApplyResources(this.m_groupBoxAuslegung5, "m_groupBoxAuslegung5");
            this.m_groupBoxAuslegung5.Name = "m_groupBoxAuslegung5";
            // 
            // m_labelAuslegung5_1
            // 
            resources.ApplyResources(this.m_labelAuslegung5_1, "m_labelAuslegung5_1");
            this.m_labelAuslegung5_1.Name = "m_labelAuslegung5_1";
            // 
            // m_labelAuslegung5_2
            // 
            resources.ApplyResources(this.m_labelAuslegung5_2, "m_labelAuslegung5_2");
            this.m_labelAuslegung5_2.Name = "m_labelAuslegung5_2";
            // 
            // m_labelAuslegung5_3
            // 
            resources.ApplyResources(this.m_labelAuslegung5_3, "m_labelAuslegung5_3");
            this.m_labelAuslegung5_3.Name = "m_labelAuslegung5_3";
            // 
            // m_labelAuslegung5_4
            // 
            resources.ApplyResources(this.m_labelAuslegung5_4, "m_labelAuslegung5_4");
            this.m_labelAuslegung5_4.Name = "m_labelAuslegung5_4";
            // 
            // m_labelAuslegung5_5
            // 
            resources.ApplyResources(this.m_labelAuslegung5_5, "m_labelAuslegung5_5");
            this.m_labelAuslegung5_5.Name = "m_labelAuslegung5_5";
            // 
            // m_labelAuslegung5_6
            // 
            resources.ApplyResources(this.m_labelAuslegung5_6, "m_labelAuslegung5_6");
            this.m_labelAuslegung5_6.Name = "m_labelAuslegung5_6";
            // 
            // m_labelAuslegung5_7
            // 
            resources.ApplyResources(this.m_labelAuslegung5_7, "m_labelAuslegung5_7");
            this.m_labelAuslegung5_7.Name = "m_labelAuslegung5_7";
            // 
            // m_labelAuslegung5_8
            // 
            resources.ApplyResources(this.m_labelAuslegung5_8, "m_labelAuslegung5_8");
            this.m_labelAuslegung5_8.Name = "m_labelAuslegung5_8";
            // 
            // m_labelAuslegung5_9
            // 
            resources.ApplyResources(this.m_labelAuslegung5_9, "m_labelAuslegung5_9");
            this.m_labelAuslegung5_9.Name = "m_labelAuslegung5_9";
            // 
            // m_labelAuslegung5_10
            // 
            resources.ApplyResources(this.m_labelAuslegung5_10, "m_labelAuslegung5_10");
            this.m_labelAuslegung5_10.Name = "m_labelAuslegung5_10";
            // 
            // m_labelAuslegung5_11
            // 
            resources.ApplyResources(this.m_labelAuslegung5_11, "m_labelAuslegung5_11");
            this.m_labelAuslegung5_11.Name = "m_labelAuslegung5_11";
            // 
            // m_labelAuslegung5_12
            // 
            resources.ApplyResources(this.m_labelAuslegung5_12, "m_labelAuslegung5_12");
            this.m_labelAuslegung5_12.Name = "m_labelAuslegung5_12";
            // 
            // m_labelAuslegung5_13
            // 
            resources.ApplyResources(this.m_labelAuslegung5_13, "m_labelAuslegung5_13");
            this.m_labelAuslegung5_13.Name = "m_labelAuslegung5_13";
            // 
            // m_labelAuslegung5_14
            // 
            resources.ApplyResources(this.m_labelAuslegung5_14, "m_labelAuslegung5_14");
            this.m_labelAuslegung5_14.Name = "m_labelAuslegung5_14";
            // 
            // m_groupBoxAuslegung6
            // 
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_1);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_2);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_3);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_4);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_5);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_6);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_7);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_8);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_9);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_10);
            this.m_groupBoxAuslegung6.Controls.Add(this.m_labelAuslegung6_11);
            resources.ApplyResources(this.m_groupBoxAuslegung6, "m_groupBoxAuslegung6");
            this.m_groupBoxAuslegung6.Name = "m_groupBoxAuslegung6";
            // 
            // m_labelAuslegung6_1
            // 
            resources.ApplyResources(this.m_labelAuslegung6_1, "m_labelAuslegung6_1");
            this.m_labelAuslegung6_1.Name = "m_labelAuslegung6_1";
            // 
            // m_labelAuslegung6_2
            // 
            resources.ApplyResources(this.m_labelAuslegung6_2, "m_labelAuslegung6_2");
            this.m_labelAuslegung6_2.Name = "m_labelAuslegung6_2";
            // 
            // m_labelAuslegung6_3
            // 
            resources.ApplyResources(this.m_labelAuslegung6_3, "m_labelAuslegung6_3");
            this.m_labelAuslegung6_3.Name = "m_labelAuslegung6_3";
            // 
            // m_labelAuslegung6_4
            // 
            resources.ApplyResources(this.m_labelAuslegung6_4, "m_labelAuslegung6_4");
            this.m_labelAuslegung6_4.Name = "m_labelAuslegung6_4";
            // 
            // m_labelAuslegung6_5
            // 
            resources.ApplyResources(this.m_labelAuslegung6_5, "m_labelAuslegung6_5");
            this.m_labelAuslegung6_5.Name = "m_labelAuslegung6_5";
            // 
            // m_labelAuslegung6_6
            // 
            resources.ApplyResources(this.m_labelAuslegung6_6, "m_labelAuslegung6_6");
            this.m_labelAuslegung6_6.Name = "m_labelAuslegung6_6";
            // 
            // m_labelAuslegung6_7
            // 
            resources.ApplyResources(this.m_labelAuslegung6_7, "m_labelAuslegung6_7");
            this.m_labelAuslegung6_7.Name = "m_labelAuslegung6_7";
            // 
            // m_labelAuslegung6_8
            // 
            resources.ApplyResources(this.m_labelAuslegung6_8, "m_labelAuslegung6_8");
            this.m_labelAuslegung6_8.Name = "m_labelAuslegung6_8";
            // 
            // m_labelAuslegung6_9
            // 
            resources.ApplyResources(this.m_labelAuslegung6_9, "m_labelAuslegung6_9");
            this.m_labelAuslegung6_9.Name = "m_labelAuslegung6_9";
            // 
            // m_labelAuslegung6_10
            // 
            resources.ApplyResources(this.m_labelAuslegung6_10, "m_labelAuslegung6_10");
            this.m_labelAuslegung6_10.Name = "m_labelAuslegung6_10";
            // 
            // m_labelAuslegung6_11
            // 
            resources.ApplyResources(this.m_labelAuslegung6_11, "m_labelAuslegung6_11");
            this.m_labelAuslegung6_11.Name = "m_labelAuslegung6_11";
            // 
            // m_tabPageSpezifische
            // 
            resources.ApplyResources(this.m_tabPageSpezifische, "m_tabPageSpezifische");
            this.m_tabPageSpezifische.Controls.Add(this.m_groupBoxSpezifische1);
            this.m_tabPageSpezifische.Controls.Add(this.m_groupBoxSpezifische2);
            this.m_tabPageSpezifische.Controls.Add(this.m_groupBoxSpezifische3);
            this.m_tabPageSpezifische.Controls.Add(this.m_labelSpezifische);
            this.m_tabPageSpezifische.Name = "m_tabPageSpezifische";
            this.m_tabPageSpezifische.UseVisualStyleBackColor = true;
            // 
            // m_groupBoxSpezifische1
            // 
            resources.ApplyResources(this.m_groupBoxSpezifische1, "m_groupBoxSpezifische1");
            this.m_groupBoxSpezifische1.Controls.Add(this.m_labelSpezifische1_1);
            this.m_groupBoxSpezifische1.Controls.Add(this.m_labelSpezifische1_2);
            this.m_groupBoxSpezifische1.Controls.Add(this.m_labelSpezifische1_3);
            this.m_groupBoxSpezifische1.Name = "m_groupBoxSpezifische1";
            // 
            // m_labelSpezifische1_1
            // 
            resources.ApplyResources(this.m_labelSpezifische1_1, "m_labelSpezifische1_1");
            this.m_labelSpezifische1_1.Name = "m_labelSpezifische1_1";
            // 
            // m_labelSpezifische1_2
            // 
            resources.ApplyResources(this.m_labelSpezifische1_2, "m_labelSpezifische1_2");
            this.m_labelSpezifische1_2.Name = "m_labelSpezifische1_2";
            // 
            // m_labelSpezifische1_3
            // 
            resources.ApplyResources(this.m_labelSpezifische1_3, "m_labelSpezifische1_3");
            this.m_labelSpezifische1_3.Name = "m_labelSpezifische1_3";
            // 
            // m_groupBoxSpezifische2
            // 
            resources.ApplyResources(this.m_groupBoxSpezifische2, "m_groupBoxSpezifische2");
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_1);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_2);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_3);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_4);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_5);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_6);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_7);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_8);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_9);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_10);
            this.m_groupBoxSpezifische2.Controls.Add(this.m_labelSpezifische2_11);
            this.m_groupBoxSpezifische2.Name = "m_groupBoxSpezifische2";
            // 
            // m_labelSpezifische2_1
            // 
            resources.ApplyResources(this.m_labelSpezifische2_1, "m_labelSpezifische2_1");
            this.m_labelSpezifische2_1.Name = "m_labelSpezifische2_1";
            // 
            // m_labelSpezifische2_2
            // 
            resources.ApplyResources(this.m_labelSpezifische2_2, "m_labelSpezifische2_2");
            this.m_labelSpezifische2_2.Name = "m_labelSpezifische2_2";
            // 
            // m_labelSpezifische2_3
            // 
            resources.ApplyResources(this.m_labelSpezifische2_3, "m_labelSpezifische2_3");
            this.m_labelSpezifische2_3.Name = "m_labelSpezifische2_3";
            // 
            // m_labelSpezifische2_4
            // 
            resources.ApplyResources(this.m_labelSpezifische2_4, "m_labelSpezifische2_4");
            this.m_labelSpezifische2_4.Name = "m_labelSpezifische2_4";
            // 
            // m_labelSpezifische2_5
            // 
            resources.ApplyResources(this.m_labelSpezifische2_5, "m_labelSpezifische2_5");
            this.m_labelSpezifische2_5.Name = "m_labelSpezifische2_5";
            // 
            // m_labelSpezifische2_6
            // 
            resources.ApplyResources(this.m_labelSpezifische2_6, "m_labelSpezifische2_6");
            this.m_labelSpezifische2_6.Name = "m_labelSpezifische2_6";
            // 
            // m_labelSpezifische2_7
            // 
            resources.ApplyResources(this.m_labelSpezifische2_7, "m_labelSpezifische2_7");
            this.m_labelSpezifische2_7.Name = "m_labelSpezifische2_7";
            // 
            // m_labelSpezifische2_8
            // 
            resources.ApplyResources(this.m_labelSpezifische2_8, "m_labelSpezifische2_8");
            this.m_labelSpezifische2_8.Name = "m_labelSpezifische2_8";
            // 
            // m_labelSpezifische2_9
            // 
            resources.ApplyResources(this.m_labelSpezifische2_9, "m_labelSpezifische2_9");
            this.m_labelSpezifische2_9.Name = "m_labelSpezifische2_9";
            // 
            // m_labelSpezifische2_10
            // 
            resources.ApplyResources(this.m_labelSpezifische2_10, "m_labelSpezifische2_10");
            this.m_labelSpezifische2_10.Name = "m_labelSpezifische2_10";
            // 
            // m_labelSpezifische2_11
            // 
            resources.ApplyResources(this.m_labelSpezifische2_11, "m_labelSpezifische2_11");
            this.m_labelSpezifische2_11.Name = "m_labelSpezifische2_11";
            // 
            // m_groupBoxSpezifische3
            // 
            resources.ApplyResources(this.m_groupBoxSpezifische3, "m_groupBoxSpezifische3");
            this.m_groupBoxSpezifische3.Controls.Add(this.m_checkBoxErzeugungsleistungInMegawatt);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_1);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_checkBoxVerbrauchsleistungInMegawatt);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_2);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_3);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_4);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_5);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_6);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_7);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_8);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_9);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_10);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_11);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_12);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_13);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_14);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_15);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_16);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_17);
            this.m_groupBoxSpezifische3.Controls.Add(this.m_labelSpezifische3_18);
            this.m_groupBoxSpezifische3.Name = "m_groupBoxSpezifische3";
            // 
            // m_checkBoxErzeugungsleistungInMegawatt
            // 
            resources.ApplyResources(this.m_checkBoxErzeugungsleistungInMegawatt, "m_checkBoxErzeugungsleistungInMegawatt");
            this.m_checkBoxErzeugungsleistungInMegawatt.Name = "m_checkBoxErzeugungsleistungInMegawatt";
            this.m_checkBoxErzeugungsleistungInMegawatt.UseVisualStyleBackColor = true;
            this.m_checkBoxErzeugungsleistungInMegawatt.CheckedChanged += new System.EventHandler(this.OnCheckBoxErzeugungsleistungInMegawatt_CheckedChanged);
            // 
            // m_labelSpezifische3_1
            // 
            resources.ApplyResources(this.m_labelSpezifische3_1, "m_labelSpezifische3_1");
            this.m_labelSpezifische3_1.Name = "m_labelSpezifische3_1";
            // 
            // m_checkBoxVerbrauchsleistungInMegawatt
            // 
            resources.ApplyResources(this.m_checkBoxVerbrauchsleistungInMegawatt, "m_checkBoxVerbrauchsleistungInMegawatt");
            this.m_checkBoxVerbrauchsleistungInMegawatt.Name = "m_checkBoxVerbrauchsleistungInMegawatt";
            this.m_checkBoxVerbrauchsleistungInMegawatt.UseVisualStyleBackColor = true;
            this.m_checkBoxVerbrauchsleistungInMegawatt.CheckedChanged += new System.EventHandler(this.OnCheckBoxVerbrauchsleistungInMegawatt_CheckedChanged);
            // 
            // m_labelSpezifische3_2
            // 
            resources.ApplyResources(this.m_labelSpezifische3_2, "m_labelSpezifische3_2");
            this.m_labelSpezifische3_2.Name = "m_labelSpezifische3_2";
            // 
            // m_labelSpezifische3_3
            // 
            resources.ApplyResources(this.m_labelSpezifische3_3, "m_labelSpezifische3_3");
            this.m_labelSpezifische3_3.Name = "m_labelSpezifische3_3";
            // 
            // m_labelSpezifische3_4
            // 
            resources.ApplyResources(this.m_labelSpezifische3_4, "m_labelSpezifische3_4");
            this.m_labelSpezifische3_4.Name = "m_labelSpezifische3_4";
            // 
            // m_labelSpezifische3_5
            // 
            resources.ApplyResources(this.m_labelSpezifische3_5, "m_labelSpezifische3_5");
            this.m_labelSpezifische3_5.Name = "m_labelSpezifische3_5";
            // 
            // m_labelSpezifische3_6
            // 
            resources.ApplyResources(this.m_labelSpezifische3_6, "m_labelSpezifische3_6");
            this.m_labelSpezifische3_6.Name = "m_labelSpezifische3_6";
            // 
            // m_labelSpezifische3_7
            // 
            resources.ApplyResources(this.m_labelSpezifische3_7, "m_labelSpezifische3_7");
            this.m_labelSpezifische3_7.Name = "m_labelSpezifische3_7";
            // 
            // m_labelSpezifische3_8
            // 
            resources.ApplyResources(this.m_labelSpezifische3_8, "m_labelSpezifische3_8");
            this.m_labelSpezifische3_8.Name = "m_labelSpezifische3_8";
            // 
            // m_labelSpezifische3_9
            // 
            resources.ApplyResources(this.m_labelSpezifische3_9, "m_labelSpezifische3_9");
            this.m_labelSpezifische3_9.Name = "m_labelSpezifische3_9";
            // 
            // m_labelSpezifische3_10
            // 
            resources.ApplyResources(this.m_labelSpezifische3_10, "m_labelSpezifische3_10");
            this.m_labelSpezifische3_10.Name = "m_labelSpezifische3_10";
            // 
            // m_labelSpezifische3_11
            // 
            resources.ApplyResources(this.m_labelSpezifische3_11, "m_labelSpezifische3_11");
            this.m_labelSpezifische3_11.Name = "m_labelSpezifische3_11";
            // 
            // m_labelSpezifische3_12
            // 
            resources.ApplyResources(this.m_labelSpezifische3_12, "m_labelSpezifische3_12");
            this.m_labelSpezifische3_12.Name = "m_labelSpezifische3_12";
            // 
            // m_labelSpezifische3_13
            // 
            resources.ApplyResources(this.m_labelSpezifische3_13, "m_labelSpezifische3_13");
            this.m_labelSpezifische3_13.Name = "m_labelSpezifische3_13";
            // 
            // m_labelSpezifische3_14
            // 
            resources.ApplyResources(this.m_labelSpezifische3_14, "m_labelSpezifische3_14");
            this.m_labelSpezifische3_14.Name = "m_labelSpezifische3_14";
            // 
            // m_labelSpezifische3_15
            // 
            resources.ApplyResources(this.m_labelSpezifische3_15, "m_labelSpezifische3_15");
            this.m_labelSpezifische3_15.Name = "m_labelSpezifische3_15";
            // 
            // m_labelSpezifische3_16
            // 
            resources.ApplyResources(this.m_labelSpezifische3_16, "m_labelSpezifische3_16");
            this.m_labelSpezifische3_16.Name = "m_labelSpezifische3_16";
            // 
            // m_labelSpezifische3_17
            // 
            resources.ApplyResources(this.m_labelSpezifische3_17, "m_labelSpezifische3_17");
            this.m_labelSpezifische3_17.Name = "m_labelSpezifische3_17";
            // 
            // m_labelSpezifische3_18
            // 
            resources.ApplyResources(this.m_labelSpezifische3_18, "m_labelSpezifische3_18");
            this.m_labelSpezifische3_18.Name = "m_labelSpezifische3_18";
            // 
            // m_labelSpezifische
            // 
            resources.ApplyResources(this.m_labelSpezifische, "m_labelSpezifische");
            this.m_labelSpezifische.Name = "m_labelSpezifische";
            // 
            // m_tabPagePumpen
            // 
            resources.ApplyResources(this.m_tabPagePumpen, "m_tabPagePumpen");
            this.m_tabPagePumpen.Controls.Add(this.m_groupBoxPumpen1);
            this.m_tabPagePumpen.Controls.Add(this.m_groupBoxPumpen2);
            this.m_tabPagePumpen.Controls.Add(this.m_groupBoxPumpen3);
            this.m_tabPagePumpen.Controls.Add(this.m_groupBoxPumpen4);
            this.m_tabPagePumpen.Controls.Add(this.m_groupBoxPumpen5);
            this.m_tabPagePumpen.Controls.Add(this.m_labelPumpen);
            this.m_tabPagePumpen.Name = "m_tabPagePumpen";
            this.m_tabPagePumpen.UseVisualStyleBackColor = true;
            // 
            // m_groupBoxPumpen1
            // 
            resources.ApplyResources(this.m_groupBoxPumpen1, "m_groupBoxPumpen1");
            this.m_groupBoxPumpen1.Controls.Add(this.m_labelPumpen1_1);
            this.m_groupBoxPumpen1.Controls.Add(this.m_labelPumpen1_2);
            this.m_groupBoxPumpen1.Controls.Add(this.m_labelPumpen1_3);
            this.m_groupBoxPumpen1.Name = "m_groupBoxPumpen1";
            // 
            // m_labelPumpen1_1
            // 
            resources.ApplyResources(this.m_labelPumpen1_1, "m_labelPumpen1_1");
            this.m_labelPumpen1_1.Name = "m_labelPumpen1_1";
            // 
            // m_labelPumpen1_2
            // 
            resources.ApplyResources(this.m_labelPumpen1_2, "m_labelPumpen1_2");
            this.m_labelPumpen1_2.Name = "m_labelPumpen1_2";
            // 
            // m_labelPumpen1_3
            // 
            resources.ApplyResources(this.m_labelPumpen1_3, "m_labelPumpen1_3");
            this.m_labelPumpen1_3.Name = "m_labelPumpen1_3";
            // 
            // m_groupBoxPumpen2
            // 
            resources.ApplyResources(this.m_groupBoxPumpen2, "m_groupBoxPumpen2");
            this.m_groupBoxPumpen2.Controls.Add(this.m_labelPumpen2_1);
            this.m_groupBoxPumpen2.Controls.Add(this.m_labelPumpen2_2);
            this.m_groupBoxPumpen2.Controls.Add(this.m_labelPumpen2_3);
            this.m_groupBoxPumpen2.Name = "m_groupBoxPumpen2";
            // 
            // m_labelPumpen2_1
            // 
            resources.ApplyResources(this.m_labelPumpen2_1, "m_labelPumpen2_1");
            this.m_labelPumpen2_1.Name = "m_labelPumpen2_1";
            // 
            // m_labelPumpen2_2
            // 
            resources.ApplyResources(this.m_labelPumpen2_2, "m_labelPumpen2_2");
            this.m_labelPumpen2_2.Name = "m_labelPumpen2_2";
            // 
            // m_labelPumpen2_3
            // 
            resources.ApplyResources(this.m_labelPumpen2_3, "m_labelPumpen2_3");
            this.m_labelPumpen2_3.Name = "m_labelPumpen2_3";
            // 
            // m_groupBoxPumpen3
            // 
            resources.ApplyResources(this.m_groupBoxPumpen3, "m_groupBoxPumpen3");
            this.m_groupBoxPumpen3.Controls.Add(this.m_checkBoxPumpen);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_1);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_2);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_3);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_4);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_5);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_6);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_7);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_8);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_9);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_10);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_11);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_12);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_13);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_14);
            this.m_groupBoxPumpen3.Controls.Add(this.m_labelPumpen3_15);
            this.m_groupBoxPumpen3.Name = "m_groupBoxPumpen3";
            // 
            // m_checkBoxPumpen
            // 
            resources.ApplyResources(this.m_checkBoxPumpen, "m_checkBoxPumpen");
            this.m_checkBoxPumpen.Name = "m_checkBoxPumpen";
            this.m_checkBoxPumpen.UseVisualStyleBackColor = true;
            this.m_checkBoxPumpen.CheckedChanged += new System.EventHandler(this.OnCheckBoxPumpen_CheckedChanged);
            // 
            // m_labelPumpen3_1
            // 
            resources.ApplyResources(this.m_labelPumpen3_1, "m_labelPumpen3_1");
            this.m_labelPumpen3_1.Name = "m_labelPumpen3_1";
            // 
            // m_labelPumpen3_2
            // 
            resources.ApplyResources(this.m_labelPumpen3_2, "m_labelPumpen3_2");
            this.m_labelPumpen3_2.Name = "m_labelPumpen3_2";
            // 
            // m_labelPumpen3_3
            // 
            resources.ApplyResources(this.m_labelPumpen3_3, "m_labelPumpen3_3");
            this.m_labelPumpen3_3.Name = "m_labelPumpen3_3";
            // 
            // m_labelPumpen3_4
            // 
            resources.ApplyResources(this.m_labelPumpen3_4, "m_labelPumpen3_4");
            this.m_labelPumpen3_4.Name = "m_labelPumpen3_4";
            // 
            // m_labelPumpen3_5
            // 
            resources.ApplyResources(this.m_labelPumpen3_5, "m_labelPumpen3_5");
            this.m_labelPumpen3_5.Name = "m_labelPumpen3_5";
            // 
            // m_labelPumpen3_6
            // 
            resources.ApplyResources(this.m_labelPumpen3_6, "m_labelPumpen3_6");
            this.m_labelPumpen3_6.Name = "m_labelPumpen3_6";
            // 
            // m_labelPumpen3_7
            // 
            resources.ApplyResources(this.m_labelPumpen3_7, "m_labelPumpen3_7");
            this.m_labelPumpen3_7.Name = "m_labelPumpen3_7";
            // 
            // m_labelPumpen3_8
            // 
            resources.ApplyResources(this.m_labelPumpen3_8, "m_labelPumpen3_8");
            this.m_labelPumpen3_8.Name = "m_labelPumpen3_8";
            // 
            // m_labelPumpen3_9
            // 
            resources.ApplyResources(this.m_labelPumpen3_9, "m_labelPumpen3_9");
            this.m_labelPumpen3_9.Name = "m_labelPumpen3_9";
            // 
            // m_labelPumpen3_10
            // 
            resources.ApplyResources(this.m_labelPumpen3_10, "m_labelPumpen3_10");
            this.m_labelPumpen3_10.Name = "m_labelPumpen3_10";
            // 
            // m_labelPumpen3_11
            // 
            resources.ApplyResources(this.m_labelPumpen3_11, "m_labelPumpen3_11");
            this.m_labelPumpen3_11.Name = "m_labelPumpen3_11";
            // 
            // m_labelPumpen3_12
            // 
            resources.ApplyResources(this.m_labelPumpen3_12, "m_labelPumpen3_12");
            this.m_labelPumpen3_12.Name = "m_labelPumpen3_12";
            // 
            // m_labelPumpen3_13
            // 
            resources.ApplyResources(this.m_labelPumpen3_13, "m_labelPumpen3_13");
            this.m_labelPumpen3_13.Name = "m_labelPumpen3_13";
            // 
            // m_labelPumpen3_14
            // 
            resources.ApplyResources(this.m_labelPumpen3_14, "m_labelPumpen3_14");
            this.m_labelPumpen3_14.Name = "m_labelPumpen3_14";
            // 
            // m_labelPumpen3_15
            // 
            resources.ApplyResources(this.m_labelPumpen3_15, "m_labelPumpen3_15");
            this.m_labelPumpen3_15.Name = "m_labelPumpen3_15";
            // 
            // m_groupBoxPumpen4
            // 
            resources.ApplyResources(this.m_groupBoxPumpen4, "m_groupBoxPumpen4");
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_1);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_2);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_3);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_4);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_5);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_6);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_7);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_8);
            this.m_groupBoxPumpen4.Controls.Add(this.m_labelPumpen4_9);
            this.m_groupBoxPumpen4.Name = "m_groupBoxPumpen4";
            // 
            // m_labelPumpen4_1
            // 
            resources.ApplyResources(this.m_labelPumpen4_1, "m_labelPumpen4_1");
            this.m_labelPumpen4_1.Name = "m_labelPumpen4_1";
            // 
            // m_labelPumpen4_2
            // 
            resources.ApplyResources(this.m_labelPumpen4_2, "m_labelPumpen4_2");
            this.m_labelPumpen4_2.Name = "m_labelPumpen4_2";
            // 
            // m_labelPumpen4_3
            // 
            resources.ApplyResources(this.m_labelPumpen4_3, "m_labelPumpen4_3");
            this.m_labelPumpen4_3.Name = "m_labelPumpen4_3";
            // 
            // m_labelPumpen4_4
            // 
            resources.ApplyResources(this.m_labelPumpen4_4, "m_labelPumpen4_4");
            this.m_labelPumpen4_4.Name = "m_labelPumpen4_4";
            // 
            // m_labelPumpen4_5
            // 
            resources.ApplyResources(this.m_labelPumpen4_5, "m_labelPumpen4_5");
            this.m_labelPumpen4_5.Name = "m_labelPumpen4_5";
            // 
            // m_labelPumpen4_6
            // 
            resources.ApplyResources(this.m_labelPumpen4_6, "m_labelPumpen4_6");
            this.m_labelPumpen4_6.Name = "m_labelPumpen4_6";
            // 
            // m_labelPumpen4_7
            // 
            resources.ApplyResources(this.m_labelPumpen4_7, "m_labelPumpen4_7");
            this.m_labelPumpen4_7.Name = "m_labelPumpen4_7";
            // 
            // m_labelPumpen4_8
            // 
            resources.ApplyResources(this.m_labelPumpen4_8, "m_labelPumpen4_8");
            this.m_labelPumpen4_8.Name = "m_labelPumpen4_8";
            // 
            // m_labelPumpen4_9
            // 
            resources.ApplyResources(this.m_labelPumpen4_9, "m_labelPumpen4_9");
            this.m_labelPumpen4_9.Name = "m_labelPumpen4_9";
            // 
            // m_groupBoxPumpen5
            // 
            resources.ApplyResources(this.m_groupBoxPumpen5, "m_groupBoxPumpen5");
            this.m_groupBoxPumpen5.Controls.Add(this.m_labelPumpen5_1);
            this.m_groupBoxPumpen5.Controls.Add(this.m_labelPumpen5_2);
            this.m_groupBoxPumpen5.Controls.Add(this.m_labelPumpen5_3);
            this.m_groupBoxPumpen5.Controls.Add(this.m_labelPumpen5_4);
            this.m_groupBoxPumpen5.Controls.Add(this.m_labelPumpen5_5);
            this.m_groupBoxPumpen5.Controls.Add(this.m_labelPumpen5_6);
            this.m_groupBoxPumpen5.Controls.Add(this.m_labelPumpen5_7);
            this.m_groupBoxPumpen5.Name = "m_groupBoxPumpen5";
            // 
            // m_labelPumpen5_1
            // 
            resources.ApplyResources(this.m_labelPumpen5_1, "m_labelPumpen5_1");
            this.m_labelPumpen5_1.Name = "m_labelPumpen5_1";
            // 
            // m_labelPumpen5_2
            // 
            resources.ApplyResources(this.m_labelPumpen5_2, "m_labelPumpen5_2");
            this.m_labelPumpen5_2.Name = "m_labelPumpen5_2";
            // 
            // m_labelPumpen5_3
            // 
            resources.ApplyResources(this.m_labelPumpen5_3, "m_labelPumpen5_3");
            this.m_labelPumpen5_3.Name = "m_labelPumpen5_3";
            // 
            // m_labelPumpen5_4
            // 
            resources.ApplyResources(this.m_labelPumpen5_4, "m_labelPumpen5_4");
            this.m_labelPumpen5_4.Name = "m_labelPumpen5_4";
            // 
            // m_labelPumpen5_5
            // 
            resources.ApplyResources(this.m_labelPumpen5_5, "m_labelPumpen5_5");
            this.m_labelPumpen5_5.Name = "m_labelPumpen5_5";
            // 
            // m_labelPumpen5_6
            // 
            resources.ApplyResources(this.m_labelPumpen5_6, "m_labelPumpen5_6");
            this.m_labelPumpen5_6.Name = "m_labelPumpen5_6";
            // 
            // m_labelPumpen5_7
            // 
            resources.ApplyResources(this.m_labelPumpen5_7, "m_labelPumpen5_7");
            this.m_labelPumpen5_7.Name = "m_labelPumpen5_7";
            // 
            // m_labelPumpen
            // 
            resources.ApplyResources(this.m_labelPumpen, "m_labelPumpen");
            this.m_labelPumpen.Name = "m_labelPumpen";
            // 
            // SimulationsergebnissePageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
            this.Controls.Add(this.m_button_save);
            this.Controls.Add(this.tabControl);
            this.Name = "SimulationsergebnissePageView";
            resources.ApplyResources(this, "$this");
            this.Tag = "Simulationsergebnisse_Tab";
            this.Load += new System.EventHandler(this.OnSimulationsergebnissePageView_Load);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.m_button_save, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageErgebnisse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_mainPanel)).EndInit();
            this.m_mainPanel.ResumeLayout(false);
            this.m_mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxverschiebung1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSpezifischeLeistungKuehlung)).EndInit();
            this.m_panelSpezifischeLeistungKuehlung.ResumeLayout(false);
            this.m_panelSpezifischeLeistungKuehlung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxverschiebung3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxverschiebung2)).EndInit();
            this.m_tabPageJahresbilanzen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen1)).EndInit();
            this.m_groupBoxJahresbilanzen1.ResumeLayout(false);
            this.m_groupBoxJahresbilanzen1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen2)).EndInit();
            this.m_groupBoxJahresbilanzen2.ResumeLayout(false);
            this.m_groupBoxJahresbilanzen2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen3)).EndInit();
            this.m_groupBoxJahresbilanzen3.ResumeLayout(false);
            this.m_groupBoxJahresbilanzen3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen4)).EndInit();
            this.m_groupBoxJahresbilanzen4.ResumeLayout(false);
            this.m_groupBoxJahresbilanzen4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxJahresbilanzen5)).EndInit();
            this.m_groupBoxJahresbilanzen5.ResumeLayout(false);
            this.m_groupBoxJahresbilanzen5.PerformLayout();
            this.m_tabPageAuslegung.ResumeLayout(false);
            this.m_flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung1)).EndInit();
            this.m_groupBoxAuslegung1.ResumeLayout(false);
            this.m_groupBoxAuslegung1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung2)).EndInit();
            this.m_groupBoxAuslegung2.ResumeLayout(false);
            this.m_groupBoxAuslegung2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung3)).EndInit();
            this.m_groupBoxAuslegung3.ResumeLayout(false);
            this.m_groupBoxAuslegung3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung4)).EndInit();
            this.m_groupBoxAuslegung4.ResumeLayout(false);
            this.m_groupBoxAuslegung4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung5)).EndInit();
            this.m_groupBoxAuslegung5.ResumeLayout(false);
            this.m_groupBoxAuslegung5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxAuslegung6)).EndInit();
            this.m_groupBoxAuslegung6.ResumeLayout(false);
            this.m_groupBoxAuslegung6.PerformLayout();
            this.m_tabPageSpezifische.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSpezifische1)).EndInit();
            this.m_groupBoxSpezifische1.ResumeLayout(false);
            this.m_groupBoxSpezifische1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSpezifische2)).EndInit();
            this.m_groupBoxSpezifische2.ResumeLayout(false);
            this.m_groupBoxSpezifische2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSpezifische3)).EndInit();
            this.m_groupBoxSpezifische3.ResumeLayout(false);
            this.m_groupBoxSpezifische3.PerformLayout();
            this.m_tabPagePumpen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen1)).EndInit();
            this.m_groupBoxPumpen1.ResumeLayout(false);
            this.m_groupBoxPumpen1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen2)).EndInit();
            this.m_groupBoxPumpen2.ResumeLayout(false);
            this.m_groupBoxPumpen2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen3)).EndInit();
            this.m_groupBoxPumpen3.ResumeLayout(false);
            this.m_groupBoxPumpen3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen4)).EndInit();
            this.m_groupBoxPumpen4.ResumeLayout(false);
            this.m_groupBoxPumpen4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPumpen5)).EndInit();
            this.m_groupBoxPumpen5.ResumeLayout(false);
            this.m_groupBoxPumpen5.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
