/*
 * Mediates between a tariff and blocking-time dialog and the model's TarifeInfo. The constructor
 * registers itself with the view and keeps a copy of TarifeInfo for Cancel. InitView copies model
 * values into the view with events suspended. Change handlers write all view values back to the
 * model, invoke the CheckModel delegate and refresh validity and the OK button. CheckModel must be
 * assigned before any change handler runs, and OK or Cancel decides whether the edited or the
 * backed-up TarifeInfo stays in the model.
 */
using System;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using System.Threading;

namespace QuareTix.GeoTSol
{
    public class TarifeUndSperrzeitenPresenter
    {
        #region Fields

        private ITarifeUndSperrzeitenView view;
        private Model currentModel;
        /// <summary>
        /// Copy taken at construction; OnCancel puts it back into the model.
        /// </summary>
        private TarifeInfo backupModelInfo;
        private bool viewClosedOk;

        /// <summary>
        /// Invoked after every write of view data into the model, so the rest of the model can
        /// react.
        /// </summary>
        private CheckModelDelegate checkModel;

        #endregion

        #region Properties

        public bool ViewClosedOk
        {
            get { return viewClosedOk; }
            private set { viewClosedOk = value; }
        }

        #endregion

        #region Constructor

        public TarifeUndSperrzeitenPresenter( ITarifeUndSperrzeitenView view, Model model )
        {
            this.view = view;
            this.view.SetPresenter( this );
            currentModel = model;

            // Model-Backup für Abbrechen
            backupModelInfo = model.TarifeInfo.Copy();
        }

        #endregion

        #region Internal Methods

        internal void InitView()
        {
            InitView_Internal();
        }

        #endregion

        #region Private Methods

        private void InitView_Internal()
        {
            var tarifeInfo = currentModel.TarifeInfo;
            // Paired with ResumeEvents at the end; a return between them would leave the view's
            // events suspended.
            view.SuspendEvents();

            view.CurrencySymbol = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;

            view.MitNachttarif = tarifeInfo.Werte.MitHochNiedertarif;

            string text, unit;
            tarifeInfo.GrundpreisProMonat.GetGuiTextAndUnit( out text, out unit );
            view.GrundpreisProMonat = text;
            // The monthly base price shows only the currency symbol, ignoring the unit returned
            // above. The two energy prices below show the symbol followed by that unit.
            view.GrundpreisProMonat_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
            view.GrundpreisProMonat_Valid = tarifeInfo.Validator.CheckGrundpreisProMonat();

            tarifeInfo.Hochtarif.GetGuiTextAndUnit( out text, out unit );
            view.StrompreisHochtarif = text;
            view.StrompreisHochtarif_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + unit;
            view.StrompreisHochtarif_Valid = tarifeInfo.Validator.CheckStrompreisTag();

            tarifeInfo.Niedertarif.GetGuiTextAndUnit( out text, out unit );
            view.StrompreisNiedertarif = text;
            view.StrompreisNiedertarif_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + unit;
            view.StrompreisNiedertarif_Valid = tarifeInfo.Validator.CheckStrompreisNacht();


            // The high-tariff start and end fields are enabled only when the night tariff is on.
            view.EnableHochNiedertarif( tarifeInfo.Werte.MitHochNiedertarif );
            view.HochtarifBeginn = tarifeInfo.Werte.HochtarifBeginn;
            view.HochtarifEnde = tarifeInfo.Werte.HochtarifEnde;

            view.MitSperrzeit1 = tarifeInfo.Werte.MitSperrzeit1;
            view.MitSperrzeit2 = tarifeInfo.Werte.MitSperrzeit2;
            view.MitSperrzeit3 = tarifeInfo.Werte.MitSperrzeit3;

            view.Sperrzeit1Beginn = tarifeInfo.Werte.Sperrzeit1Beginn;
            view.Sperrzeit1Ende = tarifeInfo.Werte.Sperrzeit1Ende;

            view.Sperrzeit2Beginn = tarifeInfo.Werte.Sperrzeit2Beginn;
            view.Sperrzeit2Ende = tarifeInfo.Werte.Sperrzeit2Ende;

            view.Sperrzeit3Beginn = tarifeInfo.Werte.Sperrzeit3Beginn;
            view.Sperrzeit3Ende = tarifeInfo.Werte.Sperrzeit3Ende;

            CheckSperrZeiten();
            
            // The OK button tracks the combined check, so OnOk is reachable only through a valid
            // state.
            view.EnableOkButton( IsValid() );

            view.ResumeEvents();
        }

        /// <summary>
        /// Testet das Objekt auf Gültigkeit
        /// </summary>
        /// <value><c>true</c> wenn Objekte gültig sind, ansonsten <c>false</c>.</value>
        /// <remarks>Etwas umständlich gelöst, weil einige Werte im UI als String-Type codiert sind
        /// und deren Prüfung das <see cref="ModelInfo&lt;T&gt;"/>.Validator-Objekt nicht kennt.</remarks>
        private bool IsValid()
        {
            var info = currentModel.TarifeInfo;
            // Combines the model validator's checks with the view's own checks of the high-tariff
            // start and end fields, stopping at the first failure.
            return info.Validator.CheckGrundpreisProMonat() && 
                info.Validator.CheckStrompreisTag() && 
                info.Validator.CheckStrompreisTag() && 
                info.Validator.CheckStrompreisNacht() && 
                info.Validator.CheckSperrzeiten() &&
                view.CheckHochtarifBeginn() && 
                view.CheckHochtarifEnde();
        }

        private void CheckSperrZeiten()
        {
            var info = currentModel.TarifeInfo;
            view.SperrzeitenValid = info.Validator.CheckSperrzeiten();
        }
        #endregion

        #region Event Handling

        public void SperrzeitenChanged()
        {
            // Unlike DataChanged, only validity is refreshed here, not the whole view.
            UpdateModelData();
            // Throws NullReferenceException if CheckModel was never assigned.
            CheckModel.Invoke();

            CheckSperrZeiten();
            view.EnableOkButton( IsValid() );
        }

        private void UpdateModelData()
        {
            var info = currentModel.TarifeInfo;
            info.GrundpreisProMonat.SetUserValue( view.GrundpreisProMonat );
            info.Werte.MitHochNiedertarif = view.MitNachttarif;

            info.Hochtarif.SetUserValue( view.StrompreisHochtarif );
            info.Niedertarif.SetUserValue( view.StrompreisNiedertarif );

            info.Werte.HochtarifBeginn = view.HochtarifBeginn;
            info.Werte.HochtarifEnde = view.HochtarifEnde;
            info.Werte.MitSperrzeit1 = view.MitSperrzeit1;
            // Blocking times form a chain: 2 needs 1, and 3 needs 2. For example, view flags 1
            // off, 2 on, 3 on end up all false in the model.
            info.Werte.MitSperrzeit2 = view.MitSperrzeit2 && info.Werte.MitSperrzeit1;
            info.Werte.MitSperrzeit3 = view.MitSperrzeit3 && info.Werte.MitSperrzeit2;
            info.Werte.Sperrzeit1Beginn = view.Sperrzeit1Beginn;
            info.Werte.Sperrzeit1Ende = view.Sperrzeit1Ende;
            info.Werte.Sperrzeit2Beginn = view.Sperrzeit2Beginn;
            info.Werte.Sperrzeit2Ende = view.Sperrzeit2Ende;
            info.Werte.Sperrzeit3Beginn = view.Sperrzeit3Beginn;
            info.Werte.Sperrzeit3Ende = view.Sperrzeit3Ende;
        }

        public void DataChanged()
        {
            UpdateModelData();
            CheckModel.Invoke();

            // Re-filling the whole view from the model shows the normalized values, such as the
            // chained blocking-time flags, back to the user.
            InitView_Internal();
        }

        /// <summary>
        /// Eventhandler für die Abbrechen-Schaltfläche des sich schließenden Fensters
        /// </summary>
        internal void OnCancel()
        {
            ViewClosedOk = false;
            // Swaps in the backup object, discarding everything UpdateModelData wrote since
            // construction.
            currentModel.TarifeInfo = backupModelInfo;
            view.Close();
        }

        /// <summary>
        /// Eventhandler für die OK-Schaltfläche des sich schließenden Fensters
        /// </summary>
        internal void OnOk()
        {
            ViewClosedOk = true;
            // Writes the current view values once more, so edits made since the last change event
            // are kept.
            UpdateModelData();
            view.Close();
        }

        #endregion

        #region Delegates

        public CheckModelDelegate CheckModel
        {
            // The getter is private, so only this presenter invokes the delegate; outside code can
            // only set it.
            private get { return checkModel; }
            set { checkModel = value; }
        }

        #endregion
    }
}
