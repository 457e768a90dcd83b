/*
 * Presenter for the company edit dialog: it fills the view from an FbCompany, checks the entered
 * name, writes trimmed values back and saves through FbDataModule.UpdateCompany. The constructor
 * registers itself with the view, the view calls ViewOpeningRequest when it loads and one of the
 * close requests from its buttons. CloseOk tells the caller afterwards whether the company was
 * saved.
 */
namespace QuareTix.GeoTSol
{
    using System;
    using System.Windows.Forms;
    using Database;
    using Deklarationen;

    public class DbCompanyPresenter
    {
        private readonly IDbCompanyView _view;
        private readonly FbCompany _company;
        private readonly bool _databaseMaintenanceMode;

        public bool CloseOk { get; private set; }

        public DbCompanyPresenter(IDbCompanyView view, FbCompany company, 
            bool databaseMaintenanceMode)
        {
            _view = view;
            _company = company;
            _databaseMaintenanceMode = databaseMaintenanceMode;
            _view.SetPresenter(this);
        }

        public void ViewOpeningRequest()
        {
            // Editing is allowed only for user-defined companies, and never in maintenance mode.
            _view.IsUserdefined = _company.UserDefined && !_databaseMaintenanceMode;
            _view.FormTitle = Deklarationen.Properties.Resources.RS_Unternehmen;
            ViewData();
        }

        public void ViewCloseCancelRequest()
        {
            CloseOk = false;
            _view.ViewClose();
        }

        public void ViewCloseOkRequest()
        {
            // On invalid input the dialog stays open and CloseOk keeps its previous value.
            if (!IsValid())
            {
                return;
            }
            PullFromView();
            FbDataModule.UpdateCompany(_company);
            CloseOk = true;
            _view.ViewClose();
        }

        private void ViewData()
        {
            _view.CompanyName = _company.Name;
            _view.InternetUrl = _company.Webseite;
        }

        private void PullFromView()
        {
            // Values are trimmed before they are stored.
            _company.Name = _view.CompanyName.Trim();
            _company.Webseite = _view.InternetUrl.Trim();
        }

        private bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(_view.CompanyName))
            {
                SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_BitteNamenFuerUnternehmenEingeben,
                    Deklarationen.Properties.Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // The duplicate lookup is skipped when the trimmed name matches the current name
            // ignoring case, so changing "Sun" to "SUN " does not report the company itself.
            // CompanyExists receives the untrimmed text.
            if (!_view.CompanyName.Trim().Equals(_company.Name, StringComparison.InvariantCultureIgnoreCase) &&
                FbDataModule.CompanyExists(_view.CompanyName))
            {
                SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_UnternehmenExistiertBereits,
                    Deklarationen.Properties.Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }
    }
}
