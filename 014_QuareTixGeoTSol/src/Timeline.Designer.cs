namespace QuareTix.GeoTSol
{
    partial class Timeline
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.t1 = new System.Windows.Forms.HScrollBar();
            this.SuspendLayout();
            //
            // t1
            //
            this.t1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.t1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.t1.Location = new System.Drawing.Point(0, 0);
            this.t1.Name = "t1";
            this.t1.Size = new System.Drawing.Size(324, 29);
            this.t1.TabIndex = 0;
            this.t1.Value = 1;
            this.t1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.t1_Scroll);
            //
            // Timeline
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.t1);
            this.Name = "Timeline";
            this.Size = new System.Drawing.Size(324, 29);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.HScrollBar t1;
    }
}
