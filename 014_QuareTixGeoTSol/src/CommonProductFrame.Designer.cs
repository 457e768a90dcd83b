namespace QuareTix.GeoTSol
{
    public partial class CommonProductFrame
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbUUID;
        private System.Windows.Forms.ComboBox comboFirma;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbBeschreibung;
        private System.Windows.Forms.Label lbInternet;
        private System.Windows.Forms.TableLayoutPanel informationTable;
        private System.Windows.Forms.Label UpdatedAtHeadline;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkProduktSichtbar;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbCreatedAt;
        private System.Windows.Forms.Label lbUpdatedAt;
        private System.Windows.Forms.Label lbUpdatedBy;
        private System.Windows.Forms.Label lbCreatedBy;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonProductFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboFirma = new System.Windows.Forms.ComboBox();
            this.tbName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbInternet = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbBeschreibung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbUUID = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.informationTable = new System.Windows.Forms.TableLayoutPanel();
            this.UpdatedAtHeadline = new System.Windows.Forms.Label();
            this.chkProduktSichtbar = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lbCreatedAt = new System.Windows.Forms.Label();
            this.lbCreatedBy = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbUpdatedAt = new System.Windows.Forms.Label();
            this.lbUpdatedBy = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBeschreibung)).BeginInit();
            this.informationTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboFirma, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbInternet, 3, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboFirma
            // 
            resources.ApplyResources(this.comboFirma, "comboFirma");
            this.comboFirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFirma.FormattingEnabled = true;
            this.comboFirma.Name = "comboFirma";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.tbName.Leave += new System.EventHandler(this.tbName_Leave);
            // 
            // lbInternet
            // 
            resources.ApplyResources(this.lbInternet, "lbInternet");
            this.lbInternet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbInternet.Name = "lbInternet";
            this.lbInternet.Click += new System.EventHandler(this.lbInternet_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbBeschreibung
            // 
            resources.ApplyResources(this.tbBeschreibung, "tbBeschreibung");
            this.tbBeschreibung.Name = "tbBeschreibung";
            // 
            // lbUUID
            // 
            resources.ApplyResources(this.lbUUID, "lbUUID");
            this.lbUUID.Name = "lbUUID";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // informationTable
            // 
            resources.ApplyResources(this.informationTable, "informationTable");
            this.informationTable.Controls.Add(this.UpdatedAtHeadline, 0, 0);
            this.informationTable.Controls.Add(this.label5, 0, 8);
            this.informationTable.Controls.Add(this.label10, 0, 4);
            this.informationTable.Controls.Add(this.lbCreatedAt, 1, 4);
            this.informationTable.Controls.Add(this.lbCreatedBy, 1, 5);
            this.informationTable.Controls.Add(this.label6, 0, 5);
            this.informationTable.Controls.Add(this.label7, 0, 6);
            this.informationTable.Controls.Add(this.label8, 0, 7);
            this.informationTable.Controls.Add(this.lbUpdatedAt, 1, 6);
            this.informationTable.Controls.Add(this.lbUpdatedBy, 1, 7);
            this.informationTable.Controls.Add(this.tbBeschreibung, 1, 8);
            this.informationTable.Controls.Add(this.label1, 0, 1);
            this.informationTable.Controls.Add(this.lbUUID, 1, 1);
            this.informationTable.Controls.Add(this.chkProduktSichtbar, 4, 8);
            this.informationTable.Name = "informationTable";
            // 
            // UpdatedAtHeadline
            // 
            resources.ApplyResources(this.UpdatedAtHeadline, "UpdatedAtHeadline");
            this.informationTable.SetColumnSpan(this.UpdatedAtHeadline, 3);
            this.UpdatedAtHeadline.Name = "UpdatedAtHeadline";
            // 
            // chkProduktSichtbar
            // 
            resources.ApplyResources(this.chkProduktSichtbar, "chkProduktSichtbar");
            this.chkProduktSichtbar.Name = "chkProduktSichtbar";
            this.chkProduktSichtbar.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lbCreatedAt
            // 
            resources.ApplyResources(this.lbCreatedAt, "lbCreatedAt");
            this.lbCreatedAt.Name = "lbCreatedAt";
            // 
            // lbCreatedBy
            // 
            resources.ApplyResources(this.lbCreatedBy, "lbCreatedBy");
            this.lbCreatedBy.Name = "lbCreatedBy";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lbUpdatedAt
            // 
            resources.ApplyResources(this.lbUpdatedAt, "lbUpdatedAt");
            this.lbUpdatedAt.Name = "lbUpdatedAt";
            // 
            // lbUpdatedBy
            // 
            resources.ApplyResources(this.lbUpdatedBy, "lbUpdatedBy");
            this.lbUpdatedBy.Name = "lbUpdatedBy";
            // 
            // CommonProductFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.informationTable);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CommonProductFrame";
            this.Load += new System.EventHandler(this.CommonProductFrame_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBeschreibung)).EndInit();
            this.informationTable.ResumeLayout(false);
            this.informationTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
