/*
 * Message dialog built on Infragistics controls: Show fills the label, the icon and a row of
 * buttons labelled from resources, sizes the form to its content, runs it modally and maps the
 * clicked button to a DialogResult. Each button carries its result in its Tag; button_Click copies
 * it into the private result field and closes the form, and Show reads that field after ShowDialog
 * returns. isModal has to be set before the window handle exists, because CreateParams reads it to
 * decide whether the close command is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen.Properties;
using Infragistics.Win.Misc;
using Infragistics.Win.FormattedLinkLabel;

namespace QuareTix.GeoTSol
{
	/// <summary>
	/// Wie eine MessageBox, mit den GeoTSol "Infragistics"-Farben und Schriften.
	/// </summary>
	public class SimpleMessageBox : Form
	{
        #region Internals

        /// <summary>
        /// Private so that boxes are only built and shown through the static Show methods.
        /// </summary>
        private SimpleMessageBox()
        {
            InitializeComponent();
        }

        string Message
        {
            set
            {
                this.ufrmMessage.Value = value;
            }
        }
        string Caption { set { this.Text = value; } }
        Bitmap Icon { set { picSystemIcon.Image = value; } }
        int MessageHeight { get { return this.ufrmMessage.Height; } }

        /// <summary>
        /// False makes CreateParams add CS_NOCLOSE; Show sets it true only for button sets that
        /// include a cancelling choice.
        /// </summary>
        bool isModal;

        /// <summary>
        /// Stays DialogResult.None (0) unless a button is clicked; Show maps that to Cancel.
        /// </summary>
        DialogResult result;

        #region modifying GUI

        /// <summary>
        /// The modern look fixes the form at 600 pixels wide through equal minimum and maximum
        /// widths, and lets the label grow by 200 under a 500-pixel maximum.
        /// </summary>
        void SetFormModern(bool modern)
        {
            if (modern)
            {
                ufrmMessage.Font = new System.Drawing.Font("Segoe UI", 9F);
                this.BackColor = System.Drawing.Color.White;
                this.MinimumSize= new Size(600, this.MinimumSize.Height);
                this.MaximumSize = new Size(600, this.MaximumSize.Height);
                this.Width = 600;
                ufrmMessage.MaximumSize = new Size(500, this.MaximumSize.Height);
                ufrmMessage.Width += 200;
            }
        }

        /// <summary>
        /// Hides Form.DialogResult inside this class, so button_Click writes the private field and
        /// the Form property stays untouched.
        /// </summary>
        DialogResult DialogResult { get { return result; } set { result = value; } }

        #endregion

        #endregion

        #region Statics

        /// <summary>
        /// Zeigt eine MessageBox an.
        /// </summary>
        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(message, caption, buttons, icon, false);
        }

        /// <summary>
        /// Zeigt eine MessageBox mit "OK"-Button, keinem Icon und dem Namen des aufrufenden Programms als Überschrift.
        /// </summary>
        public static DialogResult ShowSimple(string message)
        {
            return Show(message, "GeoTSol", MessageBoxButtons.OK, MessageBoxIcon.None, false);
        }

        /// <summary>
        /// Zeigt eine MessageBox in der modernen GeoTSol-Optik an.
        /// HTML-Tags, wie &lt;br /&gt; oder &lt;a&gt; werden als HTML interpretiert.
        /// </summary>
        public static DialogResult ShowDebug(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(message, caption, buttons, icon, true);
        }

        /// <summary>
        /// Zeigt eine MessageBox in der GeoTSol-Optik an.
        /// HTML-Tags, wie &lt;br /&gt; oder &lt;a&gt; werden als HTML interpretiert.
        /// </summary>
        private static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool modern)
        {
            SimpleMessageBox box = new SimpleMessageBox();
            // Both the platform newline and the literal two-character sequence backslash-n become
            // line feeds; a null message throws here.
            box.Message = message.Replace(Environment.NewLine, "\n").Replace(@"\n", "\n");
            box.Caption = caption;
            box.Icon = LoadIcon(icon);
            box.isModal = false;
            // position maps to table column position + 2, so -1, 0 and 1 fill columns 1, 2 and 3;
            // a value outside these cases adds no button.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    box.AddButton(Resources.RS_OK, DialogResult.OK, 0);
                    break;

                case MessageBoxButtons.OKCancel:
                    box.AddButton(Resources.RS_OK, DialogResult.OK, 0);
                    box.AddButton(Resources.RS_Cancel, DialogResult.Cancel, 1);
                    box.isModal = true;
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    box.AddButton(Resources.RS_Cancel, DialogResult.Abort, -1);
                    box.AddButton(Resources.RS_Retry, DialogResult.Retry, 0);
                    box.AddButton(Resources.RS_Ignore, DialogResult.Ignore, 1);
                    box.isModal = true;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    box.AddButton(Resources.RS_Yes, DialogResult.Yes, -1);
                    box.AddButton(Resources.RS_No, DialogResult.No, 0);
                    box.AddButton(Resources.RS_Cancel, DialogResult.Cancel, 1);
                    box.isModal = true;
                    break;

                case MessageBoxButtons.YesNo:
                    box.AddButton(Resources.RS_Yes, DialogResult.Yes, 0);
                    box.AddButton(Resources.RS_No, DialogResult.No, 1);
                    break;

                case MessageBoxButtons.RetryCancel:
                    box.AddButton(Resources.RS_Retry, DialogResult.Retry, 0);
                    box.AddButton(Resources.RS_Cancel, DialogResult.Cancel, 1);
                    box.isModal = true;
                    break;
            }

            GuiConfigurator.ConfigureParentWithChildren(box);

            box.SetFormModern(modern);

            box.TopMost = true;
            // Centres on the parent only if one has been set by now, otherwise on the screen.
            box.StartPosition = box.Parent!=null?FormStartPosition.CenterParent:FormStartPosition.CenterScreen;

            // The box takes the size of the message label (wrapped at its maximum width) and of
            // the buttons that AddButton put into the button row; the result becomes the minimum size.
            box.ClientSize = new Size(Math.Max(box.ufrmMessage.Right, box.tlpButtons.PreferredSize.Width) + 12, Math.Max(box.ufrmMessage.Bottom, box.picSystemIcon.Bottom) + 12 + box.tlpButtons.Height);
            // Example: label right edge 400 and a button row 290 wide give client width 412;
            // fixing the minimum keeps the user from shrinking the box below its content.
            box.MinimumSize = box.Size;            

            box.ShowDialog();

            // Closing without a button leaves result at 0, which is reported as Cancel.
            DialogResult Result = box.DialogResult == 0 ? DialogResult.Cancel : box.DialogResult;
            box.Dispose();
            return Result;
        }


		#endregion

        #region Overrides
        /// <summary>
        /// Read when the handle is created; CS_NOCLOSE disables the window's close command for
        /// boxes whose buttons offer no cancel.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int CS_NOCLOSE = 0x200;
                CreateParams baseParams = base.CreateParams;

                if (!this.isModal)
                {
                    baseParams.ClassStyle = baseParams.ClassStyle | CS_NOCLOSE;
                }

                return baseParams;
            }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// MessageBoxIcon's Error, Warning, Information and Stop share values with Hand,
        /// Exclamation and Asterisk, so they land in these cases; None leaves the picture empty.
        /// </summary>
        private static Bitmap LoadIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.None: return null;
                case MessageBoxIcon.Hand: return System.Drawing.SystemIcons.Hand.ToBitmap();
                case MessageBoxIcon.Question: return System.Drawing.SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Exclamation: return System.Drawing.SystemIcons.Exclamation.ToBitmap();
                case MessageBoxIcon.Asterisk: return System.Drawing.SystemIcons.Asterisk.ToBitmap();
            }
            // Only values outside the enum's defined members reach this throw.
            throw new ArgumentOutOfRangeException("icon");
        }

        /// <summary>
        /// Buttons go into row 0 of the table; the Tag holds the result that button_Click reads
        /// back.
        /// </summary>
        private void AddButton(string text, DialogResult result, int position)
        {
            UltraButton button = new UltraButton();
            button.Text = text;
            button.Click += new EventHandler(button_Click);
            button.Width = 90;
            button.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            button.Tag = result;
            tlpButtons.Controls.Add(button, position + 2, 0);
        }

        private void button_Click(object sender, EventArgs e)
        {
            DialogResult = (DialogResult)((UltraButton)sender).Tag;
            Close();
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        } 

        #endregion
		#endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picSystemIcon;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel ufrmMessage;

        /// <summary>
        /// Layout, texts and fonts come from the form's resources; AutoScaleMode None keeps the
        /// pixel sizes that Show and SetFormModern compute unscaled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleMessageBox));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.picSystemIcon = new System.Windows.Forms.PictureBox();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.ufrmMessage = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picSystemIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picSystemIcon
            // 
            resources.ApplyResources(this.picSystemIcon, "picSystemIcon");
            this.picSystemIcon.Name = "picSystemIcon";
            this.picSystemIcon.TabStop = false;
            // 
            // tlpButtons
            // 
            resources.ApplyResources(this.tlpButtons, "tlpButtons");
            this.tlpButtons.Name = "tlpButtons";
            // 
            // ufrmMessage
            // 
            resources.ApplyResources(this.ufrmMessage, "ufrmMessage");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ufrmMessage.Appearance = appearance1;
            this.ufrmMessage.Name = "ufrmMessage";
            this.ufrmMessage.TabStop = true;
            // 
            // SimpleMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.ufrmMessage);
            this.Controls.Add(this.picSystemIcon);
            this.Controls.Add(this.tlpButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleMessageBox";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picSystemIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
