/*
 * Presenter for the domestic hot water page: it moves consumption, temperature and circulation
 * inputs between the model and the view. It also shows annual results taken from a simulation run.
 * CalculateReport stores the annual demand and the demand per heated area in fields. Activate and
 * ZirkulationChanged turn circulation losses and volume flow into display strings, which
 * UpdateView shows only while circulation is on. DataChanged reads the view, derives either the
 * total or the per-person daily consumption from the other, runs the simulation again, checks the
 * model, then redraws the page.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Simulation;

using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;


namespace QuareTix.GeoTSol
{
    public class TrinkWarmwasserPagePresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Annual hot water demand from the last valid simulation run.
        /// </summary>
        private double _vAnnual;
        /// <summary>
        /// Annual demand divided by the heated area; it is updated only when that area passes
        /// validation.
        /// </summary>
        private double _vSpec;
        /// <summary>
        /// Display text for the annual circulation losses, with _unitPerimeter as its unit.
        /// </summary>
        private string _perimeter;
        /// <summary>
        /// Display text for the circulation volume flow, with _unitVolumeFlow as its unit.
        /// </summary>
        private string _volumeFlow;
        private string _unitPerimeter;
        private string _unitVolumeFlow;

        /// <summary>
        /// Hides the base View with the page-specific interface, so the cast runs on every access.
        /// </summary>
        private new ITrinkWarmwasserPageView View => (ITrinkWarmwasserPageView)base.View;

        #region Construction
        ////////////////////////////////////////////////////////////////////

        public TrinkWarmwasserPagePresenter( int position, ITrinkWarmwasserPageView view )
            : base( position, view )
        {
            IsEnabled = true;

            view.SetPresenter( this );

            _caption = Resources.RS_DomesticHotWater;

            TooltipForButton = Resources.RS_DomesticHotWater;

            _buttonBitmap = Resources.trinkwarmwasser;
            HoverButtonBitmap = Resources.trinkwarmwasser_ro;
            PressedButtonBitmap = Resources.trinkwarmwasser_ch;
        }

        #endregion Construction


        #region Event handling
        ////////////////////////////////////////////////////////////////////

        #region Property

        public override bool NeedsSimulation => false;

        public override string HelpTopicId
        {
            get
            {
                return HelpIDs.GetUrl( HelpIDs.TRINKWARMWASSER_SEITE );
            }
        }

        #endregion Property

        /// <summary>
        /// Werte des Models im View aktualisieren und andere initiale Änderungen ausführen.
        /// </summary>
        public override void Activate()
        {
            // The simulation runs first, so the annual figures are ready before the page is drawn.
            CalculateReport();

            if( _model.TrinkWarmwasserInfo.Werte.Zirkulation )
            {
                // Losses are formatted to 2 significant places and volume flow to 1 decimal place,
                // matching ZirkulationChanged.
                UnitConvert.ToUserValueAndUnitWithSignificantPlaces(
                _model.TrinkWarmwasserInfo.ZirkulationVerluste(),
                Quantity.ThermischeEnergie, 2,
                out _perimeter, out _unitPerimeter );

                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                    _model.TrinkWarmwasserInfo.ZirkulationVolumenstrom(),
                    Quantity.VolumenstromFluessigkeit, 1,
                    out _volumeFlow, out _unitVolumeFlow );
            }
        }

        // Jahresergebnisse der Trinkwarmwasserbereitung werden ermittelt
        private void CalculateReport()
        {
            // Every call builds a new manager in the project's temporary folder and runs the
            // template chosen for the installation.
            var simManager = new SimulationManager(_model, _project.TempFolderFullPath);
            string tsolTemplate = TSolInterface.GetTSolTemplateFullPath(_project.Model.WpAnlageInfo.TsolTemplate);
            (var r, var mainInfo) = simManager.CalculateMainInfoResults(tsolTemplate);
            // If the result is invalid, an error box shows the result code and the method returns
            // early, so _vAnnual and _vSpec keep their earlier values.
            if (!r.IsValid)
            {
                SimpleMessageBox.Show(Resources.RS_InternerFehler + r.Code.ToString(), Resources.RS_Fehler,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            TrinkWarmwasserInfo twwInfo = _model.TrinkWarmwasserInfo;

            // Simulated cold water temperatures for February and August are taken into the model
            // only when the user asked for them to be calculated.
            if( _model.TrinkWarmwasserInfo.Werte.T_KW_Berechnen )
            {
                twwInfo.T_KW_Februar.SetSIValue( mainInfo.KaltwasserFebruar );
                twwInfo.T_KW_August.SetSIValue( mainInfo.KaltwasserAugust );
            }

            _vAnnual = mainInfo.TWWJahresbedarf;

            if( _model.HeizungInfo.Validator.CheckBeheizteNutzflaeche() )
            {
                // Example: an annual demand of 3000 with a heated area of 150 gives 20, in the
                // units these values carry.
                _vSpec = _vAnnual / _model.HeizungInfo.BeheizteNutzflaeche.GetValue();
            }
        }

        /// <summary>
        /// Die Ansicht (View) wird an diesem Präsenter aktualisiert.
        /// </summary>
        public override void UpdateView()
        {
            // Without domestic hot water the page is disabled and nothing in the view is written.
            IsEnabled = _model.WpAnlageInfo.HasDomesticHotWater;

            // Events are suspended so that writing values into the controls does not trigger the
            // page's own change handlers.
            if( !IsEnabled ) return;

            // Eventbehandlung auf der View ausschalten.
            View.SuspendEvents();

            // Eingabeelemente
            TrinkWarmwasserInfo twwInfo = _model.TrinkWarmwasserInfo;
            var validator = twwInfo.Validator;

            String value;
            String unit;

            twwInfo.Tagesverbrauch.GetGuiTextAndUnit( out value, out unit );
            View.Tagesverbrauch = value;
            View.Tagesverbrauch_Unit = unit;
            View.Tagesverbrauch_Valid = validator.CheckTagesverbrauch();

            twwInfo.TagesverbrauchProPerson.GetGuiTextAndUnit( out value, out unit );
            View.TagesverbrauchProPerson = value;
            View.TagesverbrauchProPerson_Unit = unit;
            View.TagesverbrauchProPerson_Valid = validator.CheckTagesverbrauchProPerson();

            View.AnzahlPersonen = twwInfo.Werte.AnzahlPersonen;
            View.VerbrauchBekannt = twwInfo.Werte.VerbrauchBekannt;

            // Annual energy is shown with no decimal places in the current culture.
            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
            _vAnnual,
            Quantity.ThermischeEnergie, 0, out value, out unit, CultureInfo.CurrentCulture );
            View.Jahresenergieverbrauch = value;
            View.Jahresenergieverbrauch_Unit = unit;

            // This is the same check that guards _vSpec in CalculateReport; if the area is
            // invalid, hyphens are shown instead of a stale value.
            if( _model.HeizungInfo.Validator.CheckBeheizteNutzflaeche() )
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                _vSpec,
                Quantity.EnergieFlaechenspezifisch, 1, out value, out unit, CultureInfo.CurrentCulture );

                View.SpezJahresenergieverbrauch = value;
                View.SpezJahresenergieverbrauch_Unit = unit;
            }
            else
            {
                View.SpezJahresenergieverbrauch = Resources.RS_NoValueHyphens;
                View.SpezJahresenergieverbrauch_Unit = Resources.RS_NoValueHyphens;
            }

            View.KWTemperaturBerechnen = twwInfo.Werte.T_KW_Berechnen;
            twwInfo.T_soll.GetGuiTextAndUnit( out value, out unit );
            View.T_soll = value;
            View.T_soll_Unit = unit;
            View.T_soll_Valid = validator.CheckT_soll();

            twwInfo.T_KW_Februar.GetGuiTextAndUnit( out value, out unit );
            View.T_KW_Februar = value;
            View.T_KW_Februar_Unit = unit;
            View.T_KW_Februar_Valid = validator.CheckT_KW_Februar();

            twwInfo.T_KW_August.GetGuiTextAndUnit( out value, out unit );
            View.T_KW_August = value;
            View.T_KW_August_Unit = unit;
            View.T_KW_August_Valid = validator.CheckT_KW_August();

            View.Zirkulation = twwInfo.Werte.Zirkulation;

            twwInfo.Zirk_Laenge.GetGuiTextAndUnit( out value, out unit );
            View.Zirk_Laenge = value;
            View.Zirk_Laenge_Unit = unit;
            View.Zirk_Laenge_Valid = validator.CheckZirkLaenge();

            twwInfo.Zirk_SpezVerluste.GetGuiTextAndUnit( out value, out unit );
            View.Zirk_SpezVerluste = value;
            View.Zirk_SpezVerluste_Unit = unit;
            View.Zirk_SpezVerluste_Valid = validator.CheckZirkSpezVerluste();

            twwInfo.Zirk_Spreizung.GetGuiTextAndUnit( out value, out unit );
            View.Zirk_Spreizung = value;
            View.Zirk_Spreizung_Unit = unit;
            View.Zirk_Spreizung_Valid = validator.CheckZirkSpreizung();

            View.Zirk_BetriebszeitAnfang = twwInfo.Werte.Zirk_BetriebAnfang;
            View.Zirk_BetriebszeitEnde = twwInfo.Werte.Zirk_BetriebEnde;

            // Eventbehandlung auf der View einschalten.
            View.ResumeEvents();

            // These fields are set after events resume; they show the cached strings from Activate
            // or ZirkulationChanged.
            if (twwInfo.Werte.Zirkulation)
            {
                View.Zirk_Volumenstrom = _volumeFlow;
                View.Zirk_Volumenstrom_Unit = _unitVolumeFlow;
                View.Zirk_Jahresverluste = _perimeter;
                // The energy unit gets "/year" appended so the value reads as an annual loss.
                View.Zirk_Jahresverluste_Unit = _unitPerimeter + "/year";
            }
            else
            {
                View.Zirk_Volumenstrom = Resources.RS_NoValueHyphens;
                View.Zirk_Volumenstrom_Unit = string.Empty;
                View.Zirk_Jahresverluste = Resources.RS_NoValueHyphens;
                View.Zirk_Jahresverluste_Unit = string.Empty;
            }
        }

        /// <summary>
        /// Werte von der Ansicht in das Model übertragen.
        /// </summary>
        public override void ReadFromView()
        {
            // A disabled page does not write its controls back into the model.
            if( !IsEnabled ) return;

            TrinkWarmwasserInfo twwInfo = _model.TrinkWarmwasserInfo;

            // The calculate flag is read together with the temperatures, and CalculateReport later
            // overwrites the two cold water temperatures when the flag is set.
            twwInfo.Werte.T_KW_Berechnen = View.KWTemperaturBerechnen;
            twwInfo.T_soll.SetUserValue( View.T_soll );
            twwInfo.T_KW_Februar.SetUserValue( View.T_KW_Februar );
            twwInfo.T_KW_August.SetUserValue( View.T_KW_August );
            twwInfo.Tagesverbrauch.SetUserValue( View.Tagesverbrauch );
            twwInfo.TagesverbrauchProPerson.SetUserValue( View.TagesverbrauchProPerson );

            twwInfo.Werte.AnzahlPersonen = View.AnzahlPersonen;
            twwInfo.Werte.Zirkulation = View.Zirkulation;
            twwInfo.Werte.VerbrauchBekannt = View.VerbrauchBekannt;

            twwInfo.Zirk_Laenge.SetUserValue( View.Zirk_Laenge );
            twwInfo.Zirk_SpezVerluste.SetUserValue( View.Zirk_SpezVerluste );
            twwInfo.Zirk_Spreizung.SetUserValue( View.Zirk_Spreizung );
            twwInfo.Werte.Zirk_BetriebAnfang = View.Zirk_BetriebszeitAnfang;
            twwInfo.Werte.Zirk_BetriebEnde = View.Zirk_BetriebszeitEnde;
        }

        public void DataChanged()
        {
            ReadFromView();

            TrinkWarmwasserInfo twwInfo = _model.TrinkWarmwasserInfo;

            // The known value drives the other one: with a known total of 200 and 4 persons, the
            // per-person value becomes 50; otherwise 50 per person times 4 gives a total of 200.
            if( View.VerbrauchBekannt )
                twwInfo.Werte.TagesverbrauchProPerson = twwInfo.Werte.Tagesverbrauch / twwInfo.Werte.AnzahlPersonen;
            else
                twwInfo.Werte.Tagesverbrauch = twwInfo.Werte.TagesverbrauchProPerson * twwInfo.Werte.AnzahlPersonen;

            // The simulation runs again because consumption feeds the annual demand shown on the
            // page.
            CalculateReport();

            _mainPresenter.CheckModel();
            UpdateView();
        }

        /// <summary>
        /// Circulation changes only update the cached loss and volume flow strings; no new
        /// simulation is run.
        /// </summary>
        internal void ZirkulationChanged()
        {
            // The model must hold the new circulation inputs before the losses and volume flow are
            // computed from it.
            ReadFromView();

            // Berechnung des Zirkulationsbedarfs
            UnitConvert.ToUserValueAndUnitWithSignificantPlaces(
            _model.TrinkWarmwasserInfo.ZirkulationVerluste(),
            Quantity.ThermischeEnergie, 2,
            out _perimeter, out _unitPerimeter );

            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                _model.TrinkWarmwasserInfo.ZirkulationVolumenstrom(),
                Quantity.VolumenstromFluessigkeit, 1,
                out _volumeFlow, out _unitVolumeFlow );

            _mainPresenter.CheckModel();
            UpdateView();
        }

        #endregion Event handling
    }
}
