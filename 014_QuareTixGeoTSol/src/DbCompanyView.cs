/*
 * Windows Forms dialog implementing IDbCompanyView: it passes load and button events to
 * DbCompanyPresenter and exposes the two text editors as properties. SetPresenter must run before
 * the form loads, because OnLoad calls the presenter; the presenter's constructor does this.
 */
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    public partial class DbCompanyView : Form, IDbCompanyView
    {
        private DbCompanyPresenter _presenter;

        public DbCompanyView()
        {
            InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            // The alignment is set before the presenter fills in the text.
            _ugCompanyName.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            _ugInternetlink.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            
            _presenter.ViewOpeningRequest();
        }

        public void SetPresenter(DbCompanyPresenter presenter)
        {
            _presenter = presenter;
        }

        public void ViewClose()
        {
            Close();
        }

        public string FormTitle { set { Text = value; } }

        /// <summary>
        /// False makes the dialog read-only: both editors are disabled, OK is hidden and Cancel is
        /// relabeled as Close.
        /// </summary>
        public bool IsUserdefined
        {
            set
            {
                _ugCompanyName.Enabled = value;
                _ugInternetlink.Enabled = value;

                _buttonOk.Visible = value;
                _buttonCancel.Text = value ? 
                    Deklarationen.Properties.Resources.RS_Cancel : 
                    Deklarationen.Properties.Resources.RS_Close;
            }
        }

        public string CompanyName
        {
            get { return _ugCompanyName.Text; }
            set { _ugCompanyName.Text = value; }
        }

        public string InternetUrl
        {
            get { return _ugInternetlink.Text; }
            set { _ugInternetlink.Text = value; }
        }

        private void OnCancelClick(object sender, System.EventArgs e)
        {
            _presenter.ViewCloseCancelRequest();
        }

        private void OnOkClick(object sender, System.EventArgs e)
        {
            _presenter.ViewCloseOkRequest();
        }

        /// <summary>
        /// Return in the company name field moves focus on by sending Tab instead of triggering OK.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
    }
}
