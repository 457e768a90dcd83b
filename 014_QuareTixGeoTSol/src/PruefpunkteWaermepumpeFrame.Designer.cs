namespace QuareTix.GeoTSol
{
	partial class PruefpunkteWaermepumpeFrame
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tlpPruefpunkte;
		private System.Windows.Forms.Label labelQ;
		private System.Windows.Forms.Label labelPel;
		private System.Windows.Forms.Label labelCOP;

		private System.Windows.Forms.CheckBox cbBafaListe;


		private System.Windows.Forms.CheckBox cbIsInverter;

		private System.Windows.Forms.TextBox tbHeizstabLeistung;

		private System.Windows.Forms.Button buttonPruefpunkteGenerieren;
		private System.Windows.Forms.Label lbPruefpunkte;
		private System.Windows.Forms.Label labelSelect;
		
		private System.Windows.Forms.Label label1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PruefpunkteWaermepumpeFrame));
            this.tlpPruefpunkte = new System.Windows.Forms.TableLayoutPanel();
            this.labelQ = new System.Windows.Forms.Label();
            this.labelCOP = new System.Windows.Forms.Label();
            this.labelPel = new System.Windows.Forms.Label();
            this.lbPruefpunkte = new System.Windows.Forms.Label();
            this.cbBafaListe = new System.Windows.Forms.CheckBox();
            this.buttonPruefpunkteGenerieren = new System.Windows.Forms.Button();
            this.tbHeizstabLeistung = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbIsInverter = new System.Windows.Forms.CheckBox();
            this.labelSelect = new System.Windows.Forms.Label();
            this.tlpPruefpunkte.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPruefpunkte
            // 
            resources.ApplyResources(this.tlpPruefpunkte, "tlpPruefpunkte");
            this.tlpPruefpunkte.Controls.Add(this.labelQ, 1, 0);
            this.tlpPruefpunkte.Controls.Add(this.labelCOP, 4, 0);
            this.tlpPruefpunkte.Controls.Add(this.labelPel, 6, 0);
            this.tlpPruefpunkte.Name = "tlpPruefpunkte";
            // 
            // labelQ
            // 
            resources.ApplyResources(this.labelQ, "labelQ");
            this.labelQ.Name = "labelQ";
            // 
            // labelCOP
            // 
            resources.ApplyResources(this.labelCOP, "labelCOP");
            this.labelCOP.Name = "labelCOP";
            // 
            // labelPel
            // 
            resources.ApplyResources(this.labelPel, "labelPel");
            this.tlpPruefpunkte.SetColumnSpan(this.labelPel, 2);
            this.labelPel.Name = "labelPel";
            // 
            // lbPruefpunkte
            // 
            resources.ApplyResources(this.lbPruefpunkte, "lbPruefpunkte");
            this.lbPruefpunkte.Name = "lbPruefpunkte";
            // 
            // cbBafaListe
            // 
            resources.ApplyResources(this.cbBafaListe, "checkBox1");
            this.cbBafaListe.Name = "checkBox1";
            this.cbBafaListe.UseVisualStyleBackColor = true;
            // 
            // buttonPruefpunkteGenerieren
            // 
            resources.ApplyResources(this.buttonPruefpunkteGenerieren, "buttonPruefpunkteGenerieren");
            this.buttonPruefpunkteGenerieren.Name = "buttonPruefpunkteGenerieren";
            this.buttonPruefpunkteGenerieren.UseVisualStyleBackColor = true;
            this.buttonPruefpunkteGenerieren.Click += new System.EventHandler(this.buttonPruefpunkteGenerieren_Click);
            // 
            // tbHeizstabLeistung
            // 
            resources.ApplyResources(this.tbHeizstabLeistung, "tbHeizstabLeistung");
            this.tbHeizstabLeistung.Name = "tbHeizstabLeistung";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbIsInverter
            // 
            resources.ApplyResources(this.cbIsInverter, "cbIsInverter");
            this.cbIsInverter.Name = "cbIsInverter";
            this.cbIsInverter.UseVisualStyleBackColor = true;
            // 
            // labelSelect
            // 
            resources.ApplyResources(this.labelSelect, "labelSelect");
            this.labelSelect.Name = "labelSelect";
            // 
            // PruefpunkteWaermepumpeFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cbIsInverter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.tbHeizstabLeistung);
            this.Controls.Add(this.buttonPruefpunkteGenerieren);
            this.Controls.Add(this.cbBafaListe);
            this.Controls.Add(this.lbPruefpunkte);
            this.Controls.Add(this.tlpPruefpunkte);
            this.Name = "PruefpunkteWaermepumpeFrame";
            this.tlpPruefpunkte.ResumeLayout(false);
            this.tlpPruefpunkte.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
