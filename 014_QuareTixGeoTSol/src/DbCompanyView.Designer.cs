namespace QuareTix.GeoTSol
{
    partial class DbCompanyView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private Infragistics.Win.Misc.UltraButton _buttonOk;
        private Infragistics.Win.Misc.UltraButton _buttonCancel;
        private System.Windows.Forms.Label _labelCompanyName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _ugCompanyName;
        private System.Windows.Forms.Label _labelInternetlink;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _ugInternetlink;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbCompanyView));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._buttonOk = new Infragistics.Win.Misc.UltraButton();
            this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this._labelInternetlink = new System.Windows.Forms.Label();
            this._ugInternetlink = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._labelCompanyName = new System.Windows.Forms.Label();
            this._ugCompanyName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ugInternetlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ugCompanyName)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._buttonOk, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonCancel, 3, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _buttonOk
            // 
            this._buttonOk.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this._buttonOk, "_buttonOk");
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Click += new System.EventHandler(this.OnOkClick);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this._buttonCancel, "_buttonCancel");
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // _labelInternetlink
            // 
            resources.ApplyResources(this._labelInternetlink, "_labelInternetlink");
            this._labelInternetlink.Name = "_labelInternetlink";
            // 
            // _ugInternetlink
            // 
            resources.ApplyResources(this._ugInternetlink, "_ugInternetlink");
            this._ugInternetlink.Name = "_ugInternetlink";
            // 
            // _labelCompanyName
            // 
            resources.ApplyResources(this._labelCompanyName, "_labelCompanyName");
            this._labelCompanyName.Name = "_labelCompanyName";
            // 
            // _ugCompanyName
            // 
            resources.ApplyResources(this._ugCompanyName, "_ugCompanyName");
            this._ugCompanyName.Name = "_ugCompanyName";
            this._ugCompanyName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // DbCompanyView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this._ugInternetlink);
            this.Controls.Add(this._labelInternetlink);
            this.Controls.Add(this._labelCompanyName);
            this.Controls.Add(this._ugCompanyName);
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "DbCompanyView";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.OnLoad);
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._ugInternetlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ugCompanyName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
