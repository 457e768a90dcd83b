/*
 * Connects the borehole heat exchanger page to the project model. UpdateView copies heat-source
 * and brine-pump values from the model into the view, with their units and validity flags, and
 * ReadFromView copies the entered text back. Both edits (DataChanged) and dimensioning requests
 * (DimensionierungsRequest) read the view, let the main presenter check the model and then refresh
 * the view. The required probe length is derived from the heat pump's cooling capacity and the
 * specific extraction rate. It is both displayed and used to size the number and depth of
 * boreholes.
 */
using System;
using System.Globalization;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using PdfiumViewer;

namespace QuareTix.GeoTSol
{
    public class ErdwaermesondePagePresenter : AbstractPagePresenter
    {
        private IErdwaermesondePageView GetPageView() { return (IErdwaermesondePageView) View; }

        public ErdwaermesondePagePresenter(int position, IErdwaermesondePageView view) : base(position, view)
        {
            IsEnabled = true;

            GetPageView().SetPresenter(this);
            // ReadFromView casts the selected index straight to the Bauart enum, and the same
            // holds for Fuellmaterial on the next line. So the order of these list entries has to
            // follow the enum values: index 0 is read back as enum value 0.
            GetPageView().EWS_Bauarten = new System.Collections.Generic.List<string>{Resources.RS_ErdsondeEinfache_U_Sonde, Resources.RS_ErdsondeDoppel_U_Sonde};
            GetPageView().EWS_Fuellmaterialien = new System.Collections.Generic.List<string> { Resources.RS_ErdsondeEinfacheVerpressung, Resources.RS_ErdsondeThermischVerbessert };

            _caption = Resources.RS_HeatSource;
            TooltipForButton = Resources.RS_HeatSource;
            _buttonBitmap = Resources.waermequelle;
            HoverButtonBitmap = Resources.waermequelle_ro;
            PressedButtonBitmap = Resources.waermequelle_ch;
        }

        /// <summary>
        /// Returns false because this page works from model values and RequiredProbeLength alone,
        /// so it needs no simulation run.
        /// </summary>
        public override bool NeedsSimulation
        {
            get { return false; }
        }

        public override string HelpTopicId
        {
            get { return HelpIDs.GetUrl("earthprobe"); }
        }

        public override void UpdateView()
        {
            string value, unit;

          var heatSourceInfo = (ErdwaermesondeInfo) _model.WaermequelleInfo;
          var heatPumpInfo = (WpSoleWasserInfo) _model.WaermepumpeInfo;
          // Every write to the view below is enclosed between SuspendEvents and ResumeEvents, so
          // the view can hold back its change notifications while fields are filled from the
          // model.
          GetPageView().SuspendEvents();

          // The cooling capacity comes from the heat pump, not the heat source. It has no validity
          // flag here, and ReadFromView never writes it back, so it is display-only on this page.
          heatPumpInfo.KaelteNennleistung.GetGuiTextAndUnit(out value, out unit);
          GetPageView().PKaelteleistung = value;
          GetPageView().PKaelteleistung_Unit = unit;

          heatSourceInfo.SpezEntzugsleistung.GetGuiTextAndUnit(out value, out unit);
          GetPageView().SpezEntzugsleistung = value;
          GetPageView().SpezEntzugsleistung_Unit = unit;
          GetPageView().SpezEntzugsleistung_Valid = heatSourceInfo.Validator.CheckSpezEntzugsleistung();

          heatSourceInfo.MaxBohrtiefe.GetGuiTextAndUnit(out value, out unit);
          GetPageView().MaxBohrtiefe = value;
          GetPageView().MaxBohrtiefe_Unit = unit;
          GetPageView().MaxBohrtiefe_Valid = heatSourceInfo.Validator.CheckMaxBohrtiefe();

          heatSourceInfo.Bohrtiefe.GetGuiTextAndUnit(out value, out unit);
          GetPageView().Bohrtiefe = value;
          GetPageView().Bohrtiefe_Unit = unit;
          GetPageView().Bohrtiefe_Valid = heatSourceInfo.Validator.CheckBohrtiefe();

          heatSourceInfo.Bohrlochdurchmesser.GetGuiTextAndUnit(out value, out unit);
          GetPageView().Bohrlochdurchmesser = value;
          GetPageView().Bohrlochdurchmesser_Unit = unit;
          GetPageView().Bohrlochdurchmesser_Valid = heatSourceInfo.Validator.CheckBohrlochdurchmesser();

          heatSourceInfo.AnteilGlykol.GetGuiTextAndUnit(out value, out unit);
          GetPageView().SondeGlykolanteil = value;
          GetPageView().SondeGlykolanteil_Unit = unit;
          GetPageView().SondeGlykolanteil_Valid = heatSourceInfo.Validator.CheckAnteilGlykol();

          heatSourceInfo.ErdreichTemperatur.GetGuiTextAndUnit(out value, out unit);
          GetPageView().ErdreichTemperatur = value;
          GetPageView().ErdreichTemperatur_Unit = unit;
          GetPageView().ErdreichTemperatur_Valid = heatSourceInfo.Validator.CheckErdreichTemperatur();

          // The required length has no model property of its own. It is computed on each refresh
          // and formatted with zero decimal places in the user's length unit.
          UnitConvert.ToUserValueAndUnitWithDecimalPlaces(RequiredProbeLength(), Quantity.Laenge, 0, out value, out unit, CultureInfo.CurrentCulture);
          GetPageView().ErforderlicheSondenlaenge = value;
          GetPageView().ErforderlicheSondenlaenge_Unit = unit;

          // The borehole count is an integer passed through unchanged, without a unit or validity
          // flag.
          GetPageView().AnzahlBohrungen = heatSourceInfo.Werte.AnzahlBohrungen;

          heatPumpInfo.NennleistungSolepumpe.GetGuiTextAndUnit(out value, out unit);
          GetPageView().NennleistungSolepumpe = value;
          GetPageView().NennleistungSolepumpe_Unit = unit;
          GetPageView().NennleistungSolepumpe_Valid = heatPumpInfo.Validator.CheckNennleistungSolepumpe();

          heatPumpInfo.VolumenstromNennQuelle.GetGuiTextAndUnit(out value, out unit);
          GetPageView().VolumenstromSolepumpe = value;
          GetPageView().VolumenstromSolepumpe_Unit = unit;
          GetPageView().VolumenstromSolepumpe_Valid = heatPumpInfo.Validator.CheckVolumenstromSolepumpe();

          // Enum values are passed as list indices, so they rely on the list order set in the
          // constructor.
          GetPageView().EWS_Bauart = (int)heatSourceInfo.Werte.Bauart;
          GetPageView().EWS_Fuellmaterial = (int)heatSourceInfo.Werte.Fuellmaterial;

          // Recomputed on every refresh, so the enabled state follows the latest validation
          // result.
          GetPageView().EnableDimension = CanDimension();

          GetPageView().ResumeEvents();
        }

        /// <summary>
        /// Both checks are required because RequiredProbeLength divides by the specific extraction
        /// rate and DimensionierungsRequest divides by the maximum drilling depth.
        /// </summary>
        private bool CanDimension()
        {
            var heatSourceInfo = (ErdwaermesondeInfo) _model.WaermequelleInfo;
            return heatSourceInfo.Validator.CheckSpezEntzugsleistung() && heatSourceInfo.Validator.CheckMaxBohrtiefe();
        }

        /// <summary>
        /// Only inputs are written back; the cooling capacity and the required length are display
        /// values and stay untouched. Enum fields are set by casting the selected list index.
        /// </summary>
        public override void ReadFromView()
        {
            var heatSourceInfo = (ErdwaermesondeInfo) _model.WaermequelleInfo;
            var heatPumpInfo = (WpSoleWasserInfo) _model.WaermepumpeInfo;

            heatSourceInfo.SpezEntzugsleistung.SetUserValue(GetPageView().SpezEntzugsleistung);
            heatSourceInfo.MaxBohrtiefe.SetUserValue(GetPageView().MaxBohrtiefe);
            heatSourceInfo.Werte.AnzahlBohrungen = GetPageView().AnzahlBohrungen;
            heatSourceInfo.Bohrtiefe.SetUserValue(GetPageView().Bohrtiefe);
            heatSourceInfo.Bohrlochdurchmesser.SetUserValue(GetPageView().Bohrlochdurchmesser);
            heatSourceInfo.Werte.Bauart = (Bauart) GetPageView().EWS_Bauart;
            heatSourceInfo.Werte.Fuellmaterial = (Fuellmaterial) GetPageView().EWS_Fuellmaterial;
            heatSourceInfo.ErdreichTemperatur.SetUserValue(GetPageView().ErdreichTemperatur);
            heatSourceInfo.AnteilGlykol.SetUserValue(GetPageView().SondeGlykolanteil);

            heatPumpInfo.NennleistungSolepumpe.SetUserValue(GetPageView().NennleistungSolepumpe);
            heatPumpInfo.VolumenstromNennQuelle.SetUserValue(GetPageView().VolumenstromSolepumpe);
        }

        /// <summary>
        /// Order matters: the model must hold the new inputs before CheckModel validates it.
        /// UpdateView runs last so the view shows the resulting values and validity flags.
        /// </summary>
        public void DataChanged()
        {
            ReadFromView();
            _mainPresenter.CheckModel();
            UpdateView();
        }

        /// <summary>
        /// Divides the heat pump's nominal cooling capacity by the specific extraction rate, e.g.
        /// 8000 / 50 = 160. Any rate below 1e-6, including zero and negative values, yields 0
        /// instead of dividing.
        /// </summary>
        private double RequiredProbeLength()
        {
            var heatSource = ((ErdwaermesondeInfo) _model.WaermequelleInfo).Werte;
            if (heatSource.SpezEntzugsleistung < 1e-6) 
                return 0;
            return _model.WaermepumpeInfo.KaelteNennleistung.GetValue()/heatSource.SpezEntzugsleistung;
        }

        public void DimensionierungsRequest()
        {
            ReadFromView();
            _mainPresenter.CheckModel();

            // Relies on the validation made by the CheckModel call just above on the freshly read
            // inputs; if dimensioning is not possible, the view is refreshed and nothing else
            // changes.
            if (!CanDimension())
            {
                UpdateView();
                return;
            }

            var erdsonde = ((ErdwaermesondeInfo) _model.WaermequelleInfo).Werte;
            // Rounds the borehole count up. For example, 250 / 100 = 2.5 is cut to 2, and because
            // 250 % 100 = 50 is not 0, one borehole is added, giving 3; 200 / 100 stays at 2. The
            // remainder test is an exact double comparison.
            var numBoreholes = (int) (RequiredProbeLength()/erdsonde.MaxBohrtiefe);
            numBoreholes = RequiredProbeLength() % erdsonde.MaxBohrtiefe == 0
                ? numBoreholes
                : numBoreholes + 1;
            // The count stored in the model is capped at 100.
            if (numBoreholes <= 100)
                erdsonde.AnzahlBohrungen = numBoreholes;
            else
                erdsonde.AnzahlBohrungen = 100;

            // Depth per borehole is truncated, not rounded, to one decimal place. For example, 250
            // / 3 = 83.333…, times 10 is 833.33…, truncated to 833 and divided by 10 gives 83.3.
            erdsonde.Bohrtiefe = Math.Truncate(RequiredProbeLength()/numBoreholes*10)/10;

            // The model is checked again because count and depth were changed after the first
            // check.
            _mainPresenter.CheckModel();
            UpdateView();
        }
    }
}
