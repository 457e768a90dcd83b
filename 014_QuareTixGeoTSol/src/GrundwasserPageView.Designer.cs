using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol
{
    public class GrundwasserPageView : AbstractPageView, IGrundwasserPageView, IAbstractPageView
    {
        #region  Windows Form-Designer-generierter Code 

        public GrundwasserPageView()
        {
            //Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        #endregion

        private GrundwasserPagePresenter mPresenter;

        public void SetPresenter(GrundwasserPagePresenter presenter)
        {
            mPresenter = presenter;
        }


        #region Properties

        public string MinTemperatur
        {
            get { return this.tbMinTemperatur.Text; }
            set { this.tbMinTemperatur.Text = value; }
        }

        public string MinTemperatur_Unit
        {
            get { return this.lbMinTemperatur_unit.Text; }
            set { this.lbMinTemperatur_unit.Text = value; }
        }

        public bool MinTemperatur_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(tbMinTemperatur, value); }
        }

        public string MaxTemperatur
        {
            get { return this.tbMaxTemperatur.Text; }
            set { this.tbMaxTemperatur.Text = value; }
        }

        public string MaxTemperatur_Unit
        {
            get { return this.lbMaxTemperatur_unit.Text; }
            set { this.lbMaxTemperatur_unit.Text = value; }
        }

        public bool MaxTemperatur_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(tbMaxTemperatur, value); }
        }

        public int TagMinTemperatur
        {
            get {
                return udMinTemperatur.DateTime.DayOfYear; }
            set
            {
                var r = DateTimeHelper.DayBeforeMonthPattern();
                var s = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
                var pattern = r ? "dd" + s + "MM" : "MM" + s + "dd";

                if (r && s.Equals(" "))
                {
                    pattern += ". ";
                }

                udMinTemperatur.MaskInput = pattern;
                lbActualFormatDayMonth.Text = 'I' + pattern + 'I';
                var dt = new System.DateTime(1999, 1, 1).AddDays(value - 1);
                udMinTemperatur.DateTime = dt;
                lbMaxTemperatur_Date.Text = dt.AddMonths(6).ToString(DateTimeHelper.DayMonthFormatPattern());
            }
        }

        public void EnableZwischenkreis(bool enabled)
        {
            gbZwischenkreis.Enabled = enabled;
            gbZwischenkreis.Text = enabled ? Resources.RS_WasserSoleZwischenkreis : Resources.RS_WasserSoleZwischenkreisNurBei;
        }

        public string NennleistungGrundwasserpumpe
        {
            get { return this.tbNennleistungGrundwasserpumpe.Text; }
            set { this.tbNennleistungGrundwasserpumpe.Text = value; }
        }

        public string NennleistungGrundwasserpumpe_Unit
        {
            get { return this.lbNennleistungGrundwasserpumpe_unit.Text; }
            set { this.lbNennleistungGrundwasserpumpe_unit.Text = value; }
        }

        public bool NennleistungGrundwasserpumpe_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(tbNennleistungGrundwasserpumpe, value); }
        }

        public string VolumenstromGrundwasserpumpe
        {
            get { return this.tbVolumenstromGrundwasserpumpe.Text; }
            set { this.tbVolumenstromGrundwasserpumpe.Text = value; }
        }

        public string VolumenstromGrundwasserpumpe_Unit
        {
            get { return this.lbVolumenstromGrundwasserpumpe_unit.Text; }
            set { this.lbVolumenstromGrundwasserpumpe_unit.Text = value; }
        }

        public bool VolumenstromGrundwasserpumpe_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(tbVolumenstromGrundwasserpumpe, value); }
        }

        public string NennleistungZwischenkreispumpe
        {
            get { return this.tbNennleistungZwischenkreispumpe.Text; }
            set { this.tbNennleistungZwischenkreispumpe.Text = value; }
        }

        public string NennleistungZwischenkreispumpe_Unit
        {
            get { return this.lbNennleistungZwischenkreispumpe_unit.Text; }
            set { this.lbNennleistungZwischenkreispumpe_unit.Text = value; }
        }

        public bool NennleistungZwischenkreispumpe_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(tbNennleistungZwischenkreispumpe, value); }
        }

        public string ZwischenkreisTemperaturabsenkung
        {
            get { return this.tbZwischenkreisTemperatur.Text; }
            set { this.tbZwischenkreisTemperatur.Text = value; }
        }

        public string ZwischenkreisTemperaturabsenkung_Unit
        {
            get { return this.lbZwischenkreisTemperaturabsenkung_unit.Text; }
            set { this.lbZwischenkreisTemperaturabsenkung_unit.Text = value; }
        }

        public bool ZwischenkreisTemperaturabsenkung_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(tbZwischenkreisTemperatur, value); }
        }

        #endregion
        #region Ereignisse

        /// <summary>
        /// Auslösen des DataChanged-Events im Presenter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxChanged(object sender, System.EventArgs e)
        {
            mPresenter.DataChanged();
        }
        private void TextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (!EventsAllowed) return;
            if (e.KeyCode == Keys.Return)
            {
                mPresenter.DataChanged();
            }
        }
        #endregion

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        //Sie kann mit dem Windows Form-Designer modifiziert werden.  
        //Verwenden Sie nicht den Code-Editor zur Bearbeitung.

        #region  Vom Komponenten-Designer generierter Code 

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GrundwasserPageView));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.gbWasserSole = new UltraGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbActualFormatDayMonth = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbMaxTemperatur_unit = new System.Windows.Forms.Label();
            this.tbMaxTemperatur = new UltraTextEditor();
            this.lbMaxTemperatur_Date = new System.Windows.Forms.Label();
            this.udMinTemperatur = new UltraDateTimeEditor();
            this.tbMinTemperatur = new UltraTextEditor();
            this.lbMinTemperatur_unit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbZwischenkreis = new UltraGroupBox();
            this.tbZwischenkreisTemperatur = new UltraTextEditor();
            this.label11 = new System.Windows.Forms.Label();
            this.lbZwischenkreisTemperaturabsenkung_unit = new System.Windows.Forms.Label();
            this.tbNennleistungZwischenkreispumpe = new UltraTextEditor();
            this.lbNennleistungZwischenkreispumpe_unit = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.gbGrundwasser = new UltraGroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbVolumenstromGrundwasserpumpe = new UltraTextEditor();
            this.tbNennleistungGrundwasserpumpe = new UltraTextEditor();
            this.lbVolumenstromGrundwasserpumpe_unit = new System.Windows.Forms.Label();
            this.lbNennleistungGrundwasserpumpe_unit = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.HeaderPanel.SuspendLayout();
            ((ISupportInitialize)(this.gbWasserSole)).BeginInit();
            this.gbWasserSole.SuspendLayout();
            ((ISupportInitialize)(this.tbMaxTemperatur)).BeginInit();
            ((ISupportInitialize)(this.udMinTemperatur)).BeginInit();
            ((ISupportInitialize)(this.tbMinTemperatur)).BeginInit();
            ((ISupportInitialize)(this.gbZwischenkreis)).BeginInit();
            this.gbZwischenkreis.SuspendLayout();
            ((ISupportInitialize)(this.tbZwischenkreisTemperatur)).BeginInit();
            ((ISupportInitialize)(this.tbNennleistungZwischenkreispumpe)).BeginInit();
            ((ISupportInitialize)(this.gbGrundwasser)).BeginInit();
            this.gbGrundwasser.SuspendLayout();
            ((ISupportInitialize)(this.tbVolumenstromGrundwasserpumpe)).BeginInit();
            ((ISupportInitialize)(this.tbNennleistungGrundwasserpumpe)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = Color.FromArgb(245, 240, 227);
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = Color.FromArgb(198, 132, 63);
            // 
            // gbWasserSole
            // 
            resources.ApplyResources(this.gbWasserSole, "gbWasserSole");
            this.gbWasserSole.Controls.Add(this.label3);
            this.gbWasserSole.Controls.Add(this.label6);
            this.gbWasserSole.Controls.Add(this.lbActualFormatDayMonth);
            this.gbWasserSole.Controls.Add(this.label2);
            this.gbWasserSole.Controls.Add(this.lbMaxTemperatur_unit);
            this.gbWasserSole.Controls.Add(this.tbMaxTemperatur);
            this.gbWasserSole.Controls.Add(this.lbMaxTemperatur_Date);
            this.gbWasserSole.Controls.Add(this.udMinTemperatur);
            this.gbWasserSole.Controls.Add(this.tbMinTemperatur);
            this.gbWasserSole.Controls.Add(this.lbMinTemperatur_unit);
            this.gbWasserSole.Controls.Add(this.label1);
            this.gbWasserSole.Name = "gbWasserSole";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lbActualFormatDayMonth
            // 
            resources.ApplyResources(this.lbActualFormatDayMonth, "lbActualFormatDayMonth");
            this.lbActualFormatDayMonth.Name = "lbActualFormatDayMonth";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lbMaxTemperatur_unit
            // 
            resources.ApplyResources(this.lbMaxTemperatur_unit, "lbMaxTemperatur_unit");
            this.lbMaxTemperatur_unit.Name = "lbMaxTemperatur_unit";
            // 
            // tbMaxTemperatur
            // 
            resources.ApplyResources(this.tbMaxTemperatur, "tbMaxTemperatur");
            this.tbMaxTemperatur.Name = "tbMaxTemperatur";
            this.tbMaxTemperatur.KeyUp += new KeyEventHandler(this.TextBoxKeyUp);
            this.tbMaxTemperatur.Leave += new System.EventHandler(this.TextBoxChanged);
            // 
            // lbMaxTemperatur_Date
            // 
            resources.ApplyResources(this.lbMaxTemperatur_Date, "lbMaxTemperatur_Date");
            this.lbMaxTemperatur_Date.Name = "lbMaxTemperatur_Date";
            // 
            // udMinTemperatur
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.udMinTemperatur.Appearance = appearance1;
            this.udMinTemperatur.DateTime = new System.DateTime(2013, 6, 10, 0, 0, 0, 0);
            this.udMinTemperatur.DropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.udMinTemperatur.FormatString = "";
            resources.ApplyResources(this.udMinTemperatur, "udMinTemperatur");
            this.udMinTemperatur.MaskInput = "dd.mm";
            this.udMinTemperatur.MaxDate = new System.DateTime(1999, 12, 31, 0, 0, 0, 0);
            this.udMinTemperatur.MinDate = new System.DateTime(1999, 1, 1, 0, 0, 0, 0);
            this.udMinTemperatur.Name = "udMinTemperatur";
            this.udMinTemperatur.Nullable = false;
            this.udMinTemperatur.Value = new System.DateTime(2013, 6, 10, 0, 0, 0, 0);
            this.udMinTemperatur.KeyUp += new KeyEventHandler(this.TextBoxKeyUp);
            this.udMinTemperatur.Leave += new System.EventHandler(this.TextBoxChanged);
            // 
            // tbMinTemperatur
            // 
            resources.ApplyResources(this.tbMinTemperatur, "tbMinTemperatur");
            this.tbMinTemperatur.Name = "tbMinTemperatur";
            this.tbMinTemperatur.KeyUp += new KeyEventHandler(this.TextBoxKeyUp);
            this.tbMinTemperatur.Leave += new System.EventHandler(this.TextBoxChanged);
            // 
            // lbMinTemperatur_unit
            // 
            resources.ApplyResources(this.lbMinTemperatur_unit, "lbMinTemperatur_unit");
            this.lbMinTemperatur_unit.Name = "lbMinTemperatur_unit";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbZwischenkreis
            // 
            resources.ApplyResources(this.gbZwischenkreis, "gbZwischenkreis");
            this.gbZwischenkreis.Controls.Add(this.tbZwischenkreisTemperatur);
            this.gbZwischenkreis.Controls.Add(this.label11);
            this.gbZwischenkreis.Controls.Add(this.lbZwischenkreisTemperaturabsenkung_unit);
            this.gbZwischenkreis.Controls.Add(this.tbNennleistungZwischenkreispumpe);
            this.gbZwischenkreis.Controls.Add(this.lbNennleistungZwischenkreispumpe_unit);
            this.gbZwischenkreis.Controls.Add(this.label10);
            this.gbZwischenkreis.Name = "gbZwischenkreis";
            // 
            // tbZwischenkreisTemperatur
            // 
            resources.ApplyResources(this.tbZwischenkreisTemperatur, "tbZwischenkreisTemperatur");
            this.tbZwischenkreisTemperatur.Name = "tbZwischenkreisTemperatur";
            this.tbZwischenkreisTemperatur.KeyUp += new KeyEventHandler(this.TextBoxKeyUp);
            this.tbZwischenkreisTemperatur.Leave += new System.EventHandler(this.TextBoxChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // lbZwischenkreisTemperaturabsenkung_unit
            // 
            resources.ApplyResources(this.lbZwischenkreisTemperaturabsenkung_unit, "lbZwischenkreisTemperaturabsenkung_unit");
            this.lbZwischenkreisTemperaturabsenkung_unit.Name = "lbZwischenkreisTemperaturabsenkung_unit";
            // 
            // tbNennleistungZwischenkreispumpe
            // 
            resources.ApplyResources(this.tbNennleistungZwischenkreispumpe, "tbNennleistungZwischenkreispumpe");
            this.tbNennleistungZwischenkreispumpe.Name = "tbNennleistungZwischenkreispumpe";
            this.tbNennleistungZwischenkreispumpe.KeyUp += new KeyEventHandler(this.TextBoxKeyUp);
            this.tbNennleistungZwischenkreispumpe.Leave += new System.EventHandler(this.TextBoxChanged);
            // 
            // lbNennleistungZwischenkreispumpe_unit
            // 
            resources.ApplyResources(this.lbNennleistungZwischenkreispumpe_unit, "lbNennleistungZwischenkreispumpe_unit");
            this.lbNennleistungZwischenkreispumpe_unit.Name = "lbNennleistungZwischenkreispumpe_unit";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // gbGrundwasser
            // 
            resources.ApplyResources(this.gbGrundwasser, "gbGrundwasser");
            this.gbGrundwasser.Controls.Add(this.label7);
            this.gbGrundwasser.Controls.Add(this.tbVolumenstromGrundwasserpumpe);
            this.gbGrundwasser.Controls.Add(this.tbNennleistungGrundwasserpumpe);
            this.gbGrundwasser.Controls.Add(this.lbVolumenstromGrundwasserpumpe_unit);
            this.gbGrundwasser.Controls.Add(this.lbNennleistungGrundwasserpumpe_unit);
            this.gbGrundwasser.Controls.Add(this.label4);
            this.gbGrundwasser.Controls.Add(this.label5);
            this.gbGrundwasser.Name = "gbGrundwasser";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbVolumenstromGrundwasserpumpe
            // 
            resources.ApplyResources(this.tbVolumenstromGrundwasserpumpe, "tbVolumenstromGrundwasserpumpe");
            this.tbVolumenstromGrundwasserpumpe.Name = "tbVolumenstromGrundwasserpumpe";
            this.tbVolumenstromGrundwasserpumpe.KeyUp += new KeyEventHandler(this.TextBoxKeyUp);
            this.tbVolumenstromGrundwasserpumpe.Leave += new System.EventHandler(this.TextBoxChanged);
            // 
            // tbNennleistungGrundwasserpumpe
            // 
            resources.ApplyResources(this.tbNennleistungGrundwasserpumpe, "tbNennleistungGrundwasserpumpe");
            this.tbNennleistungGrundwasserpumpe.Name = "tbNennleistungGrundwasserpumpe";
            this.tbNennleistungGrundwasserpumpe.KeyUp += new KeyEventHandler(this.TextBoxKeyUp);
            this.tbNennleistungGrundwasserpumpe.Leave += new System.EventHandler(this.TextBoxChanged);
            // 
            // lbVolumenstromGrundwasserpumpe_unit
            // 
            resources.ApplyResources(this.lbVolumenstromGrundwasserpumpe_unit, "lbVolumenstromGrundwasserpumpe_unit");
            this.lbVolumenstromGrundwasserpumpe_unit.Name = "lbVolumenstromGrundwasserpumpe_unit";
            // 
            // lbNennleistungGrundwasserpumpe_unit
            // 
            resources.ApplyResources(this.lbNennleistungGrundwasserpumpe_unit, "lbNennleistungGrundwasserpumpe_unit");
            this.lbNennleistungGrundwasserpumpe_unit.Name = "lbNennleistungGrundwasserpumpe_unit";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // GrundwasserPageView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(245, 240, 227);
            this.Controls.Add(this.gbGrundwasser);
            this.Controls.Add(this.gbZwischenkreis);
            this.Controls.Add(this.gbWasserSole);
            this.Name = "GrundwasserPageView";
            this.Tag = "Grundwasser";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.gbWasserSole, 0);
            this.Controls.SetChildIndex(this.gbZwischenkreis, 0);
            this.Controls.SetChildIndex(this.gbGrundwasser, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((ISupportInitialize)(this.gbWasserSole)).EndInit();
            this.gbWasserSole.ResumeLayout(false);
            this.gbWasserSole.PerformLayout();
            ((ISupportInitialize)(this.tbMaxTemperatur)).EndInit();
            ((ISupportInitialize)(this.udMinTemperatur)).EndInit();
            ((ISupportInitialize)(this.tbMinTemperatur)).EndInit();
            ((ISupportInitialize)(this.gbZwischenkreis)).EndInit();
            this.gbZwischenkreis.ResumeLayout(false);
            this.gbZwischenkreis.PerformLayout();
            ((ISupportInitialize)(this.tbZwischenkreisTemperatur)).EndInit();
            ((ISupportInitialize)(this.tbNennleistungZwischenkreispumpe)).EndInit();
            ((ISupportInitialize)(this.gbGrundwasser)).EndInit();
            this.gbGrundwasser.ResumeLayout(false);
            this.gbGrundwasser.PerformLayout();
            ((ISupportInitialize)(this.tbVolumenstromGrundwasserpumpe)).EndInit();
            ((ISupportInitialize)(this.tbNennleistungGrundwasserpumpe)).EndInit();
            this.ResumeLayout(false);
        }

        private IContainer components;
        private UltraGroupBox gbWasserSole;
        private UltraTextEditor tbMinTemperatur;
        private System.Windows.Forms.Label lbMinTemperatur_unit;
        private System.Windows.Forms.Label label1;
        private UltraGroupBox gbZwischenkreis;
        private System.Windows.Forms.Label lbMaxTemperatur_Date;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbMaxTemperatur_unit;
        private UltraTextEditor tbMaxTemperatur;
        private UltraDateTimeEditor udMinTemperatur;
        private System.Windows.Forms.Label lbActualFormatDayMonth;
        private UltraGroupBox gbGrundwasser;
        private UltraTextEditor tbNennleistungZwischenkreispumpe;
        private System.Windows.Forms.Label lbNennleistungZwischenkreispumpe_unit;
        private System.Windows.Forms.Label label10;
        private UltraTextEditor tbVolumenstromGrundwasserpumpe;
        private UltraTextEditor tbNennleistungGrundwasserpumpe;
        private System.Windows.Forms.Label lbVolumenstromGrundwasserpumpe_unit;
        private System.Windows.Forms.Label lbNennleistungGrundwasserpumpe_unit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private UltraTextEditor tbZwischenkreisTemperatur;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbZwischenkreisTemperaturabsenkung_unit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        #endregion
    }
}
