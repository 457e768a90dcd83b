using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace QuareTix.GeoTSol
{
    partial class EinsatzgrenzenWaermepumpeFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinsatzgrenzenWaermepumpeFrame));
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this._lblVpNenn = new System.Windows.Forms.Label();
            this._lblVpMin = new System.Windows.Forms.Label();
            this._pVpNennQuelle = new UltraTextEditor();
            this._pVpMinSenke = new UltraTextEditor();
            this._lblVpMax = new System.Windows.Forms.Label();
            this._pVpNennSenke = new UltraTextEditor();
            this._pVpMaxSenke = new UltraTextEditor();
            this._lblQuelle = new System.Windows.Forms.Label();
            this._lblSenke = new System.Windows.Forms.Label();
            this._lblVpMinSenke = new System.Windows.Forms.Label();
            this._lblVpNennQuelle = new System.Windows.Forms.Label();
            this._lblVpNennSenke = new System.Windows.Forms.Label();
            this._lblVpMaxSenke = new System.Windows.Forms.Label();
            this._groupBoxWasserVolumenstroeme = new UltraGroupBox();
            this._groupMain = new UltraGroupBox();
            this._numGrenzen = new UltraNumericEditor();
            this._btnTestTabledefault = new UltraButton();
            this._lblEinsatzgrenzenText = new System.Windows.Forms.Label();
            this._lblEinsatzTemperaturen = new System.Windows.Forms.Label();
            this._tableEinsatzgrenzen = new System.Windows.Forms.TableLayoutPanel();
            this._lblTGrenzSenke = new System.Windows.Forms.Label();
            this._lblType1 = new System.Windows.Forms.Label();
            this._lblType2 = new System.Windows.Forms.Label();
            this._lblType3 = new System.Windows.Forms.Label();
            this._lblType4 = new System.Windows.Forms.Label();
            this._lblType5 = new System.Windows.Forms.Label();
            this._lblType6 = new System.Windows.Forms.Label();
            this._pTEinsatzgr1 = new UltraTextEditor();
            this._pTEinsatzgr2 = new UltraTextEditor();
            this._pTEinsatzgr3 = new UltraTextEditor();
            this._pTEinsatzgr4 = new UltraTextEditor();
            this._pTEinsatzgr5 = new UltraTextEditor();
            this._pTEinsatzgr6 = new UltraTextEditor();
            this._pTVerfahren1 = new UltraTextEditor();
            this._pTVerfahren2 = new UltraTextEditor();
            this._pTVerfahren3 = new UltraTextEditor();
            this._pTVerfahren4 = new UltraTextEditor();
            this._pTVerfahren5 = new UltraTextEditor();
            this._pTVerfahren6 = new UltraTextEditor();
            this._lblTGrenzQuelle = new System.Windows.Forms.Label();
            this._Testbutton = new System.Windows.Forms.Button();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pVpNennQuelle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pVpMinSenke)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pVpNennSenke)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pVpMaxSenke)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxWasserVolumenstroeme)).BeginInit();
            this._groupBoxWasserVolumenstroeme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupMain)).BeginInit();
            this._groupMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numGrenzen)).BeginInit();
            this._tableEinsatzgrenzen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren6)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel2");
            this.tableLayoutPanel4.Controls.Add(this._lblVpNenn, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this._lblVpMin, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this._pVpNennQuelle, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this._pVpMinSenke, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this._lblVpMax, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this._pVpNennSenke, 4, 3);
            this.tableLayoutPanel4.Controls.Add(this._pVpMaxSenke, 4, 4);
            this.tableLayoutPanel4.Controls.Add(this._lblQuelle, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this._lblSenke, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this._lblVpMinSenke, 5, 2);
            this.tableLayoutPanel4.Controls.Add(this._lblVpNennQuelle, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this._lblVpNennSenke, 5, 3);
            this.tableLayoutPanel4.Controls.Add(this._lblVpMaxSenke, 5, 4);
            this.tableLayoutPanel4.Name = "tableLayoutPanel2";
            // 
            // _lblVpNenn
            // 
            resources.ApplyResources(this._lblVpNenn, "_lblVpNenn");
            this._lblVpNenn.Name = "_lblVpNenn";
            // 
            // _lblVpMin
            // 
            resources.ApplyResources(this._lblVpMin, "_lblVpMin");
            this._lblVpMin.Name = "_lblVpMin";
            // 
            // _pVpNennQuelle
            // 
            resources.ApplyResources(this._pVpNennQuelle, "_pVpNennQuelle");
            this._pVpNennQuelle.Name = "_pVpNennQuelle";
            this._pVpNennQuelle.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pVpNennQuelle.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pVpMinSenke
            // 
            resources.ApplyResources(this._pVpMinSenke, "_pVpMinSenke");
            this._pVpMinSenke.Name = "_pVpMinSenke";
            this._pVpMinSenke.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pVpMinSenke.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _lblVpMax
            // 
            resources.ApplyResources(this._lblVpMax, "_lblVpMax");
            this._lblVpMax.Name = "_lblVpMax";
            // 
            // _pVpNennSenke
            // 
            resources.ApplyResources(this._pVpNennSenke, "_pVpNennSenke");
            this._pVpNennSenke.Name = "_pVpNennSenke";
            this._pVpNennSenke.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pVpNennSenke.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pVpMaxSenke
            // 
            resources.ApplyResources(this._pVpMaxSenke, "_pVpMaxSenke");
            this._pVpMaxSenke.Name = "_pVpMaxSenke";
            this._pVpMaxSenke.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pVpMaxSenke.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _lblQuelle
            // 
            resources.ApplyResources(this._lblQuelle, "_lblQuelle");
            this._lblQuelle.Name = "_lblQuelle";
            // 
            // _lblSenke
            // 
            resources.ApplyResources(this._lblSenke, "_lblSenke");
            this._lblSenke.Name = "_lblSenke";
            // 
            // _lblVpMinSenke
            // 
            resources.ApplyResources(this._lblVpMinSenke, "_lblVpMinSenke");
            this._lblVpMinSenke.Name = "_lblVpMinSenke";
            // 
            // _lblVpNennQuelle
            // 
            resources.ApplyResources(this._lblVpNennQuelle, "_lblVpNennQuelle");
            this._lblVpNennQuelle.Name = "_lblVpNennQuelle";
            // 
            // _lblVpNennSenke
            // 
            resources.ApplyResources(this._lblVpNennSenke, "_lblVpNennSenke");
            this._lblVpNennSenke.Name = "_lblVpNennSenke";
            // 
            // _lblVpMaxSenke
            // 
            resources.ApplyResources(this._lblVpMaxSenke, "_lblVpMaxSenke");
            this._lblVpMaxSenke.Name = "_lblVpMaxSenke";
            // 
            // _groupBoxWasserVolumenstroeme
            // 
            resources.ApplyResources(this._groupBoxWasserVolumenstroeme, "_groupBoxWasserVolumenstroeme");
            this._groupBoxWasserVolumenstroeme.Controls.Add(this.tableLayoutPanel4);
            this._groupBoxWasserVolumenstroeme.Name = "_groupBoxWasserVolumenstroeme";
            // 
            // _groupBoxEinsatzbereich
            // 
            resources.ApplyResources(this._groupMain, "_groupBoxEinsatzbereich");
            this._groupMain.Controls.Add(this._Testbutton);
            this._groupMain.Controls.Add(this._numGrenzen);
            this._groupMain.Controls.Add(this._btnTestTabledefault);
            this._groupMain.Controls.Add(this._lblEinsatzgrenzenText);
            this._groupMain.Controls.Add(this._lblEinsatzTemperaturen);
            this._groupMain.Controls.Add(this._tableEinsatzgrenzen);
            this._groupMain.Name = "_groupBoxEinsatzbereich";
            // 
            // numGrenzen
            // 
            resources.ApplyResources(this._numGrenzen, "numGrenzen");
            this._numGrenzen.MaxValue = 6;
            this._numGrenzen.MinValue = 4;
            this._numGrenzen.Name = "numGrenzen";
            this._numGrenzen.PromptChar = ' ';
            this._numGrenzen.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this._numGrenzen.SpinIncrement = 1;
            this._numGrenzen.ValueChanged += new System.EventHandler(this._numGrenzen_ValueChanged);
            // 
            // _btnTestTabledefault
            // 
            this._btnTestTabledefault.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this._btnTestTabledefault, "_btnTestTabledefault");
            this._btnTestTabledefault.Name = "_btnTestTabledefault";
            this._btnTestTabledefault.Click += new System.EventHandler(this._btnTestTabledefault_Click);
            // 
            // _lblEinsatzgrenzenText
            // 
            resources.ApplyResources(this._lblEinsatzgrenzenText, "_lblEinsatzgrenzenText");
            this._lblEinsatzgrenzenText.Name = "_lblEinsatzgrenzenText";
            // 
            // _lblEinsatzTemperaturen
            // 
            resources.ApplyResources(this._lblEinsatzTemperaturen, "_lblEinsatzTemperaturen");
            this._lblEinsatzTemperaturen.Name = "_lblEinsatzTemperaturen";
            // 
            // _tableEinsatzgrenzen
            // 
            resources.ApplyResources(this._tableEinsatzgrenzen, "_tableEinsatzgrenzen");
            this._tableEinsatzgrenzen.Controls.Add(this._lblTGrenzSenke, 0, 3);
            this._tableEinsatzgrenzen.Controls.Add(this._lblType1, 1, 1);
            this._tableEinsatzgrenzen.Controls.Add(this._lblType2, 2, 1);
            this._tableEinsatzgrenzen.Controls.Add(this._lblType3, 3, 1);
            this._tableEinsatzgrenzen.Controls.Add(this._lblType4, 4, 1);
            this._tableEinsatzgrenzen.Controls.Add(this._lblType5, 5, 1);
            this._tableEinsatzgrenzen.Controls.Add(this._lblType6, 6, 1);
            this._tableEinsatzgrenzen.Controls.Add(this._pTEinsatzgr1, 1, 2);
            this._tableEinsatzgrenzen.Controls.Add(this._pTEinsatzgr2, 2, 2);
            this._tableEinsatzgrenzen.Controls.Add(this._pTEinsatzgr3, 3, 2);
            this._tableEinsatzgrenzen.Controls.Add(this._pTEinsatzgr4, 4, 2);
            this._tableEinsatzgrenzen.Controls.Add(this._pTEinsatzgr5, 5, 2);
            this._tableEinsatzgrenzen.Controls.Add(this._pTEinsatzgr6, 6, 2);
            this._tableEinsatzgrenzen.Controls.Add(this._pTVerfahren1, 1, 3);
            this._tableEinsatzgrenzen.Controls.Add(this._pTVerfahren2, 2, 3);
            this._tableEinsatzgrenzen.Controls.Add(this._pTVerfahren3, 3, 3);
            this._tableEinsatzgrenzen.Controls.Add(this._pTVerfahren4, 4, 3);
            this._tableEinsatzgrenzen.Controls.Add(this._pTVerfahren5, 5, 3);
            this._tableEinsatzgrenzen.Controls.Add(this._pTVerfahren6, 6, 3);
            this._tableEinsatzgrenzen.Controls.Add(this._lblTGrenzQuelle, 0, 2);
            this._tableEinsatzgrenzen.Name = "_tableEinsatzgrenzen";
            // 
            // _lblTGrenzSenke
            // 
            resources.ApplyResources(this._lblTGrenzSenke, "_lblTGrenzSenke");
            this._lblTGrenzSenke.Name = "_lblTGrenzSenke";
            // 
            // _lblType1
            // 
            resources.ApplyResources(this._lblType1, "_lblType1");
            this._lblType1.Name = "_lblType1";
            // 
            // _lblType2
            // 
            resources.ApplyResources(this._lblType2, "_lblType2");
            this._lblType2.Name = "_lblType2";
            // 
            // _lblType3
            // 
            resources.ApplyResources(this._lblType3, "_lblType3");
            this._lblType3.Name = "_lblType3";
            // 
            // _lblType4
            // 
            resources.ApplyResources(this._lblType4, "_lblType4");
            this._lblType4.Name = "_lblType4";
            // 
            // _lblType5
            // 
            resources.ApplyResources(this._lblType5, "_lblType5");
            this._lblType5.Name = "_lblType5";
            // 
            // _lblType6
            // 
            resources.ApplyResources(this._lblType6, "_lblType6");
            this._lblType6.Name = "_lblType6";
            // 
            // _pTEinsatzgr1
            // 
            resources.ApplyResources(this._pTEinsatzgr1, "_pTEinsatzgr1");
            this._pTEinsatzgr1.Name = "_pTEinsatzgr1";
            this._pTEinsatzgr1.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTEinsatzgr1.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTEinsatzgr2
            // 
            resources.ApplyResources(this._pTEinsatzgr2, "_pTEinsatzgr2");
            this._pTEinsatzgr2.Name = "_pTEinsatzgr2";
            this._pTEinsatzgr2.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTEinsatzgr2.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTEinsatzgr3
            // 
            resources.ApplyResources(this._pTEinsatzgr3, "_pTEinsatzgr3");
            this._pTEinsatzgr3.Name = "_pTEinsatzgr3";
            this._pTEinsatzgr3.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTEinsatzgr3.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTEinsatzgr4
            // 
            resources.ApplyResources(this._pTEinsatzgr4, "_pTEinsatzgr4");
            this._pTEinsatzgr4.Name = "_pTEinsatzgr4";
            this._pTEinsatzgr4.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTEinsatzgr4.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTEinsatzgr5
            // 
            resources.ApplyResources(this._pTEinsatzgr5, "_pTEinsatzgr5");
            this._pTEinsatzgr5.Name = "_pTEinsatzgr5";
            this._pTEinsatzgr5.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTEinsatzgr5.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTEinsatzgr6
            // 
            resources.ApplyResources(this._pTEinsatzgr6, "_pTEinsatzgr6");
            this._pTEinsatzgr6.Name = "_pTEinsatzgr6";
            this._pTEinsatzgr6.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTEinsatzgr6.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTVerfahren1
            // 
            resources.ApplyResources(this._pTVerfahren1, "_pTVerfahren1");
            this._pTVerfahren1.Name = "_pTVerfahren1";
            this._pTVerfahren1.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTVerfahren1.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTVerfahren2
            // 
            resources.ApplyResources(this._pTVerfahren2, "_pTVerfahren2");
            this._pTVerfahren2.Name = "_pTVerfahren2";
            this._pTVerfahren2.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTVerfahren2.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTVerfahren3
            // 
            resources.ApplyResources(this._pTVerfahren3, "_pTVerfahren3");
            this._pTVerfahren3.Name = "_pTVerfahren3";
            this._pTVerfahren3.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTVerfahren3.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTVerfahren4
            // 
            resources.ApplyResources(this._pTVerfahren4, "_pTVerfahren4");
            this._pTVerfahren4.Name = "_pTVerfahren4";
            this._pTVerfahren4.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTVerfahren4.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTVerfahren5
            // 
            resources.ApplyResources(this._pTVerfahren5, "_pTVerfahren5");
            this._pTVerfahren5.Name = "_pTVerfahren5";
            this._pTVerfahren5.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTVerfahren5.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _pTVerfahren6
            // 
            resources.ApplyResources(this._pTVerfahren6, "_pTVerfahren6");
            this._pTVerfahren6.Name = "_pTVerfahren6";
            this._pTVerfahren6.KeyUp += new System.Windows.Forms.KeyEventHandler(this._pUndTabelleXYZ_KeyUp);
            this._pTVerfahren6.Leave += new System.EventHandler(this.DataChanged);
            // 
            // _lblTGrenzQuelle
            // 
            resources.ApplyResources(this._lblTGrenzQuelle, "_lblTGrenzQuelle");
            this._lblTGrenzQuelle.Name = "_lblTGrenzQuelle";
            // 
            // _Testbutton
            // 
            resources.ApplyResources(this._Testbutton, "_Testbutton");
            this._Testbutton.Name = "_Testbutton";
            this._Testbutton.UseVisualStyleBackColor = true;
            this._Testbutton.Click += new System.EventHandler(this._Testbutton_Click);
            // 
            // EinsatzgrenzenWaermepumpeFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._groupMain);
            this.Controls.Add(this._groupBoxWasserVolumenstroeme);
            this.Name = "EinsatzgrenzenWaermepumpeFrame";
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pVpNennQuelle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pVpMinSenke)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pVpNennSenke)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pVpMaxSenke)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxWasserVolumenstroeme)).EndInit();
            this._groupBoxWasserVolumenstroeme.ResumeLayout(false);
            this._groupBoxWasserVolumenstroeme.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupMain)).EndInit();
            this._groupMain.ResumeLayout(false);
            this._groupMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numGrenzen)).EndInit();
            this._tableEinsatzgrenzen.ResumeLayout(false);
            this._tableEinsatzgrenzen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTEinsatzgr6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pTVerfahren6)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label _lblVpMin;
        private System.Windows.Forms.Label _lblVpMinSenke;
        private UltraGroupBox _groupBoxWasserVolumenstroeme;
        private System.Windows.Forms.Label _lblVpNenn;
        private UltraTextEditor _pVpNennQuelle;
        private UltraTextEditor _pVpMinSenke;
        private System.Windows.Forms.Label _lblVpNennSenke;
        private System.Windows.Forms.Label _lblVpMaxSenke;
        private UltraTextEditor _pVpNennSenke;
        private UltraTextEditor _pVpMaxSenke;
        private System.Windows.Forms.Label _lblVpNennQuelle;
        private System.Windows.Forms.Label _lblQuelle;
        private System.Windows.Forms.Label _lblSenke;
        private UltraGroupBox _groupMain;
        private System.Windows.Forms.TableLayoutPanel _tableEinsatzgrenzen;
        private System.Windows.Forms.Label _lblTGrenzSenke;
        private System.Windows.Forms.Label _lblType1;
        private System.Windows.Forms.Label _lblType2;
        private System.Windows.Forms.Label _lblType3;
        private System.Windows.Forms.Label _lblType4;
        private System.Windows.Forms.Label _lblType5;
        private System.Windows.Forms.Label _lblType6;
        private UltraTextEditor _pTEinsatzgr1;
        private UltraTextEditor _pTEinsatzgr2;
        private UltraTextEditor _pTEinsatzgr3;
        private UltraTextEditor _pTEinsatzgr4;
        private UltraTextEditor _pTEinsatzgr5;
        private UltraTextEditor _pTEinsatzgr6;
        private UltraTextEditor _pTVerfahren1;
        private UltraTextEditor _pTVerfahren2;
        private UltraTextEditor _pTVerfahren3;
        private UltraTextEditor _pTVerfahren4;
        private UltraTextEditor _pTVerfahren5;
        private UltraTextEditor _pTVerfahren6;
        private System.Windows.Forms.Label _lblTGrenzQuelle;
        private System.Windows.Forms.Label _lblEinsatzTemperaturen;
        private System.Windows.Forms.Label _lblVpMax;
        private System.Windows.Forms.Label _lblEinsatzgrenzenText;
        private UltraButton _btnTestTabledefault;
        private UltraNumericEditor _numGrenzen;
        private System.Windows.Forms.Button _Testbutton;
    }
}
