/*
 * Drives the product dialog by passing each step on to the frame presenters that the configurator
 * supplies. Opening sets the title and editable state, adds one page per frame and lets each frame
 * show the product. Confirming makes every frame read its input into the product and validates it;
 * only then does it save and close. CloseOk records which way the dialog was closed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QuareTix.GeoTSol.Properties;
using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;

namespace QuareTix.GeoTSol
{
    public class DbProductPresenter
    {
        private readonly IDbProductView _view;
        private readonly ProductDialogConfigurator _configurator;
        private readonly IList<ProductFramePresenter> _framePresenters;

        private bool _closeOk;

        public bool CloseOk
        {
            get { return _closeOk; }
            private set { _closeOk = value; }
        }

        public DbProductPresenter(IDbProductView view, ProductDialogConfigurator configurator)
        {
            _view = view;
            _configurator = configurator;
            _framePresenters = configurator.GetFrames();
            _view.SetPresenter(this);
        }

        public void ViewOpeningRequest()
        {
            var title = _configurator.Product.Name;
            title = _configurator.Product.UserDefined ? title + " " + Resources.RS_Benutzerdefiniert + "" : title;
            title = _configurator.DatabaseMaintenanceMode ? title + "" : title;
            _view.FormTitle = title;

            foreach (var framePresenter in _framePresenters)
            {
                // Editing is allowed when the product is user-defined or database maintenance mode
                // is on; the same value is applied for every frame.
                _view.SetEditableState(_configurator.Product.UserDefined || _configurator.DatabaseMaintenanceMode);
                _view.AddPage(framePresenter.Page);
                framePresenter.ViewOpening();
            }

            UpdateView();
        }

        public void ViewCloseCancelRequest()
        {
            _view.ViewClose();
            CloseOk = false;
        }

        public void ViewCloseOkRequest()
        {
            UpdateModel();

            // On failure the dialog stays open and CloseOk keeps its value, so the user can
            // correct the input; every frame has already read its input at this point, but nothing
            // has been saved.
            if (!ValidateModel())
            {
                SimpleMessageBox.Show(Resources.RS_DatabaseDatenZuProduktSindFehlerhaft, Resources.RS_Fehler, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            _configurator.SaveProduct();
            _view.ViewClose();
            CloseOk = true;
        }

        private void UpdateView()
        {
            foreach (var framePresenter in _framePresenters)
            {
                framePresenter.ShowProduct();
            }
        }

        private void UpdateModel()
        {
            foreach (var framePresenter in _framePresenters)
            {
                framePresenter.ReadProduct();
            }
        }

        private bool ValidateModel()
        {
            // The non-short-circuit & calls Validate on every frame even after one fails. For
            // example, results true, false, true give running values true, false, false, so all
            // three frames are checked and the result is false.
            return _framePresenters.Aggregate(true, (current, presenter) => current & presenter.Validate());
        }
    }
}
