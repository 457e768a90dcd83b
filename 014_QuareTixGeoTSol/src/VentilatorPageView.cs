/*
 * WinForms page that shows the fan's rated power and volume flow. The presenter sets four
 * write-only string properties, and each one writes straight into one label's Text. Layout, fixed
 * captions and texts come from the form's resources in InitializeComponent. The constructor runs
 * InitializeComponent before any property can be set, so the labels exist when the setters are
 * called.
 */
using Infragistics.Win.Misc;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    public class VentilatorPageView : AbstractPageView, IVentilatorPageView
    {
        /// <summary>
        /// Stored by SetPresenter; this view only holds the reference.
        /// </summary>
        private VentilatorPagePresenter _presenter;
        private IContainer components;
        private UltraGroupBox grpBoxNennleistungVentilator;
        private Label lblNennleistungVentilator_Unit;
        private Label lblVolumenstromVentilator_Unit;
        private Label lblVolumenstromVentilator;
        private Label label16;
        private Label label17;
        private Label lblNennleistungVentilator;

        public VentilatorPageView()
        {
            InitializeComponent();
        }

        public void SetPresenter(VentilatorPagePresenter presenter)
        {
            _presenter = presenter;
        }

        /// <summary>
        /// Write-only: there is no getter, so the shown text cannot be read back through this
        /// property.
        /// </summary>
        public string NennleistungVentilator
        {
            set => lblNennleistungVentilator.Text = value;
        }

        public string NennleistungVentilator_Unit
        {
            set => lblNennleistungVentilator_Unit.Text = value;
        }

        public string VolumenstromVentilator
        {
            set => lblVolumenstromVentilator.Text = value;
        }

        public string VolumenstromVentilator_Unit
        {
            set => lblVolumenstromVentilator_Unit.Text = value;
        }

        /// <summary>
        /// Disposes the designer container only when disposing and when the container exists; the
        /// base class handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VentilatorPageView));
            this.grpBoxNennleistungVentilator = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblVolumenstromVentilator = new System.Windows.Forms.Label();
            this.lblNennleistungVentilator = new System.Windows.Forms.Label();
            this.lblVolumenstromVentilator_Unit = new System.Windows.Forms.Label();
            this.lblNennleistungVentilator_Unit = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBoxNennleistungVentilator)).BeginInit();
            this.grpBoxNennleistungVentilator.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
            // 
            // grpBoxNennleistungVentilator
            // 
            resources.ApplyResources(this.grpBoxNennleistungVentilator, "grpBoxNennleistungVentilator");
            this.grpBoxNennleistungVentilator.Controls.Add(this.lblVolumenstromVentilator);
            this.grpBoxNennleistungVentilator.Controls.Add(this.lblNennleistungVentilator);
            this.grpBoxNennleistungVentilator.Controls.Add(this.lblVolumenstromVentilator_Unit);
            this.grpBoxNennleistungVentilator.Controls.Add(this.lblNennleistungVentilator_Unit);
            this.grpBoxNennleistungVentilator.Controls.Add(this.label17);
            this.grpBoxNennleistungVentilator.Controls.Add(this.label16);
            this.grpBoxNennleistungVentilator.Name = "grpBoxNennleistungVentilator";
            // 
            // lblVolumenstromVentilator
            // 
            resources.ApplyResources(this.lblVolumenstromVentilator, "lblVolumenstromVentilator");
            this.lblVolumenstromVentilator.Name = "lblVolumenstromVentilator";
            // 
            // lblNennleistungVentilator
            // 
            resources.ApplyResources(this.lblNennleistungVentilator, "lblNennleistungVentilator");
            this.lblNennleistungVentilator.Name = "lblNennleistungVentilator";
            // 
            // lblVolumenstromVentilator_Unit
            // 
            resources.ApplyResources(this.lblVolumenstromVentilator_Unit, "lblVolumenstromVentilator_Unit");
            this.lblVolumenstromVentilator_Unit.Name = "lblVolumenstromVentilator_Unit";
            // 
            // lblNennleistungVentilator_Unit
            // 
            resources.ApplyResources(this.lblNennleistungVentilator_Unit, "lblNennleistungVentilator_Unit");
            this.lblNennleistungVentilator_Unit.Name = "lblNennleistungVentilator_Unit";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // VentilatorPageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
            this.Controls.Add(this.grpBoxNennleistungVentilator);
            this.Name = "VentilatorPageView";
            this.Tag = "WP";
            this.Controls.SetChildIndex(this.grpBoxNennleistungVentilator, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBoxNennleistungVentilator)).EndInit();
            this.grpBoxNennleistungVentilator.ResumeLayout(false);
            this.grpBoxNennleistungVentilator.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
