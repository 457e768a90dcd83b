using QuareTix.GeoTSol.Deklarationen;
using System.ComponentModel;

namespace QuareTix.GeoTSol.Presentation.SimulationDialog
{
    partial class SimulationProgressDialog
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

        #region Windows-Form-Designer-generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationProgressDialog));
            this._progressbarText = new System.Windows.Forms.Label();
            this._abortButton = new Infragistics.Win.Misc.UltraButton();
            this._progressbar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this._activityIndicator = new Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator();
            this.SuspendLayout();
            // 
            // _progressbarText
            // 
            resources.ApplyResources(this._progressbarText, "_progressbarText");
            this._progressbarText.Name = "_progressbarText";
            // 
            // _abortButton
            // 
            this._abortButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this._abortButton, "_abortButton");
            this._abortButton.Name = "_abortButton";
            this._abortButton.Click += new System.EventHandler(this.OnAbortButtonClick);
            // 
            // _progressbar
            // 
            resources.ApplyResources(this._progressbar, "_progressbar");
            this._progressbar.Name = "_progressbar";
            this._progressbar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this._progressbar.TextVisible = false;
            // 
            // _activityIndicator
            // 
            this._activityIndicator.AnimationSpeed = 10;
            this._activityIndicator.CausesValidation = true;
            resources.ApplyResources(this._activityIndicator, "_activityIndicator");
            this._activityIndicator.MarqueeMarkerWidth = 50;
            this._activityIndicator.Name = "_activityIndicator";
            this._activityIndicator.TabStop = true;
            // 
            // SimulationProgressDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this._progressbar);
            this.Controls.Add(this._abortButton);
            this.Controls.Add(this._progressbarText);
            this.Controls.Add(this._activityIndicator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SimulationProgressDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _progressbarText;
        private Infragistics.Win.Misc.UltraButton _abortButton;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar _progressbar;
        private Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator _activityIndicator;

        /// <summary>
        /// The interface members are implemented explicitly so the presenter calls them only
        /// through ISimulationProgressView.
        /// </summary>
        System.Windows.Forms.DialogResult ISimulationProgressView.ShowDialog()
        {
            return this.ShowDialog();
        }

        void ISimulationProgressView.Close()
        {
            this.Close();
        }
    }
}
