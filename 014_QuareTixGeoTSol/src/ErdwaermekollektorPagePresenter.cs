/*
 * Connects the ground-collector heat-source page to the model: the constructor fills the soil-type
 * list, ReadFromView copies the view's fields into the heat-source and brine heat-pump info, and
 * UpdateView writes the model values back with units and validity flags. DataChanged runs these in
 * order, reading from the view, checking the model and then refreshing the view, so edits are
 * validated before they are displayed. The soil-type ID 0 stands for a user-defined soil whose
 * values come from the view, while any other ID loads a stored soil record.
 */
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;

using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol
{
    public class ErdwaermekollektorPagePresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Hides the base View with the typed page interface; the cast succeeds only because the
        /// constructor accepts an IErdwaermekollektorPageView.
        /// </summary>
        private new IErdwaermekollektorPageView View => (IErdwaermekollektorPageView)base.View;

        public ErdwaermekollektorPagePresenter(int position, IErdwaermekollektorPageView view)
            : base(position, view)
        {
            IsEnabled = true;

            View.SetPresenter(this);

            _caption = Resources.RS_HeatSource;
            TooltipForButton = Resources.RS_HeatSource;
            _buttonBitmap = Resources.waermequelle; 
            HoverButtonBitmap = Resources.waermequelle_ro; 
            PressedButtonBitmap = Resources.waermequelle_ch;

            // Names are translated before the user-defined entry is inserted, because the
            // translation table has no key 0 and the lookup would throw for it.
            var bodenarten = FbDataModule.GetBodenarten();
            SetBodenartenTranslations(bodenarten);
            // The entry with ID 0 sits at index 0 and marks the user-defined soil that
            // ReadFromView handles separately.
            bodenarten.Insert(0, new FbBodenart { ID = 0, Name = Resources.RS_BenutzerdefiniertInKlammern });
            View.SetBodenarten(bodenarten);
        }

        /// <summary>
        /// Filled lazily on the first call and then reused for the life of the presenter.
        /// </summary>
        private IDictionary<int, string> _bodenartTranslations;

        /// <summary>
        /// Overwrites each record's Name with the localized text for its ID; the dictionary indexer
        /// throws KeyNotFoundException for any ID outside 1 to 11, so every database soil type
        /// needs an entry here.
        /// </summary>
        private void SetBodenartenTranslations(IList<FbBodenart> bodenarten)
        {
            if (_bodenartTranslations == null)
            {
              _bodenartTranslations = new Dictionary<int, string>
                {
                    {1, Resources.RS_Bodenart_SandTrocken},
                    {2, Resources.RS_Bodenart_SandFeucht},
                    { 3, Resources.RS_Bodenart_SandWassergesaettigt},
                    { 4, Resources.RS_Bodenart_KiesSteineTrocken },
                    { 5, Resources.RS_Bodenart_KiesSteineWassergesaettigt},
                    { 6, Resources.RS_Bodenart_GeschiebemergelLehm},
                    { 7, Resources.RS_Bodenart_Tonstein},
                    { 8, Resources.RS_Bodenart_Sandstein},
                    { 9, Resources.RS_Bodenart_Mergelgestein},
                    { 10, Resources.RS_Bodenart_Kalkstein},
                    { 11, Resources.RS_Bodenart_Dolomitstein }
                };
            }

            foreach (var fbBodenart in bodenarten)
            {
                fbBodenart.Name = _bodenartTranslations[fbBodenart.ID];
            }
        }

        /// <summary>
        /// Reading comes before CheckModel so validation sees the new input, and UpdateView comes
        /// last so the view shows the checked values and their validity flags.
        /// </summary>
        public void DataChanged()
        {
            ReadFromView();

            _mainPresenter.CheckModel();
            UpdateView();
        }

        public override void ReadFromView()
        {
            var waermequelle = (ErdwaermekollektorInfo)_model.WaermequelleInfo;
            var wpSole = (WpSoleWasserInfo)_model.WaermepumpeInfo;

            waermequelle.Flaeche.SetUserValue(View.ErdkollektorFlaeche);
            waermequelle.Verlegetiefe.SetUserValue(View.ErdkollektorVerlegetiefe);
            waermequelle.Grundwassertiefe.SetUserValue(View.ErdreichGrundwassertiefe);
            waermequelle.Grundwassertemperatur.SetUserValue(View.ErdreichGrundwassertemperatur);
            waermequelle.AnteilGlykol.SetUserValue(View.ErdkollektorGlykolanteil);
            wpSole.NennleistungSolepumpe.SetUserValue(View.NennleistungSolepumpe);
            wpSole.VolumenstromNennQuelle.SetUserValue(View.VolumenstromSolepumpe);

            // For the user-defined soil, the model record is relabelled with ID 0 and filled from
            // the three soil fields of the view, and its density is reset to 0.
            if (View.SelectedBodenartID == 0)
            {
                var bodenartInfo = waermequelle.BodenartInfo;
                bodenartInfo.Werte.ID = 0;
                bodenartInfo.Werte.Name = Resources.RS_BenutzerdefiniertInKlammern;
                bodenartInfo.Waermekapazitaet.SetUserValue(View.ErdreichSpezKapazitaet);
                bodenartInfo.Leitfaehigkeit.SetUserValue(View.ErdreichLeitfaehigkeit);
                bodenartInfo.Wasseranteil.SetUserValue(View.ErdreichWasseranteil);
                bodenartInfo.Werte.Dichte = 0;
            }
            else
            {
                // For a database soil, the stored record replaces the whole Werte object, so the
                // three soil fields typed in the view are not read in this case.
                waermequelle.BodenartInfo.Werte = FbDataModule.GetBodenart(View.SelectedBodenartID);
            }
        }

        public override bool NeedsSimulation
        {
            get { return false; }
        }

        public override string HelpTopicId => HelpIDs.GetUrl($"{View.GetType().FullName} {KeyWord}");

        public override void UpdateView()
        {
            var waermequelle = (ErdwaermekollektorInfo)_model.WaermequelleInfo;
            var wpSole = (WpSoleWasserInfo)_model.WaermepumpeInfo;

            var view = View;
            // Every view property below is set between SuspendEvents and ResumeEvents, so a return
            // added between the two would leave the view suspended.
            view.SuspendEvents();

            string text, unit;

            wpSole.KaelteNennleistung.GetGuiTextAndUnit(out text, out unit);
            view.PKaelteleistung = text;
            view.PKaelteleistung_Unit = unit;
            // The area-specific extraction power is computed only when the area passes validation,
            // which keeps an invalid or zero area out of the division; otherwise the field shows
            // the empty-text resource and no unit.
            if (waermequelle.Validator.CheckFlaeche())
            {
                // For example, a cooling capacity value of 8000 over an area value of 200 gives
                // 40, which is converted to the user's unit for area-specific power and shown with
                // one decimal place.
                double spezLeistung = wpSole.KaelteNennleistung.GetValue() / waermequelle.Flaeche.GetValue();
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(spezLeistung, Quantity.LeistungFlaechenspezifisch, 1, out text, out unit, CultureInfo.CurrentCulture);
                view.SpezEntzugsleistung = text;
                view.SpezEntzugsleistung_Unit = unit;
            }
            else
            {
                view.SpezEntzugsleistung = Resources.RS_Empty;
                view.SpezEntzugsleistung_Unit = string.Empty;
            }

            waermequelle.Flaeche.GetGuiTextAndUnit(out text, out unit);
            view.ErdkollektorFlaeche = text;
            view.ErdkollektorFlaeche_Unit = unit;
            view.ErdkollektorFlaeche_Valid = waermequelle.Validator.CheckFlaeche();

            waermequelle.Grundwassertiefe.GetGuiTextAndUnit(out text, out unit);
            view.ErdreichGrundwassertiefe = text;
            view.ErdreichGrundwassertiefe_Unit = unit;
            view.ErdreichGrundwassertiefe_Valid = waermequelle.Validator.CheckGrundwassertiefe();

            waermequelle.Grundwassertemperatur.GetGuiTextAndUnit(out text, out unit);
            view.ErdreichGrundwassertemperatur = text;
            view.ErdreichGrundwassertemperatur_Unit = unit;
            view.ErdreichGrundwassertemperatur_Valid = waermequelle.Validator.CheckGrundwassertemperatur();

            waermequelle.Verlegetiefe.GetGuiTextAndUnit(out text, out unit);
            view.ErdkollektorVerlegetiefe = text;
            view.ErdkollektorVerlegetiefe_Unit = unit;
            view.ErdkollektorVerlegetiefe_Valid = waermequelle.Validator.CheckVerlegetiefe();

            waermequelle.AnteilGlykol.GetGuiTextAndUnit(out text, out unit);
            view.ErdkollektorGlykolanteil = text;
            view.ErdkollektorGlykolanteil_Unit = unit;
            view.ErdkollektorGlykolanteil_Valid = waermequelle.Validator.CheckAnteilGlykol();

            waermequelle.BodenartInfo.Waermekapazitaet.GetGuiTextAndUnit(out text, out unit);
            view.ErdreichSpezKapazitaet = text;
            view.ErdreichSpezKapazitaet_Unit = unit;
            view.ErdreichSpezKapazitaet_Valid = waermequelle.BodenartInfo.Validator.CheckWaermekapazitaet();

            waermequelle.BodenartInfo.Leitfaehigkeit.GetGuiTextAndUnit(out text, out unit);
            view.ErdreichLeitfaehigkeit = text;
            view.ErdreichLeitfaehigkeit_Unit = unit;
            view.ErdreichLeitfaehigkeit_Valid = waermequelle.BodenartInfo.Validator.CheckLeitfaehigkeit();

            waermequelle.BodenartInfo.Wasseranteil.GetGuiTextAndUnit(out text, out unit);
            view.ErdreichWasseranteil = text;
            view.ErdreichWasseranteil_Unit = unit;
            view.ErdreichWasseranteil_Valid = waermequelle.BodenartInfo.Validator.CheckWasseranteil();

            wpSole.NennleistungSolepumpe.GetGuiTextAndUnit(out text, out unit);
            view.NennleistungSolepumpe = text;
            view.NennleistungSolepumpe_Unit = unit;
            view.NennleistungSolepumpe_Valid = wpSole.Validator.CheckNennleistungSolepumpe();

            wpSole.VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
            view.VolumenstromSolepumpe = text;
            view.VolumenstromSolepumpe_Unit = unit;
            view.VolumenstromSolepumpe_Valid = wpSole.Validator.CheckVolumenstromSolepumpe();

            // The soil selection is set after all values, from the ID that ReadFromView or the
            // constructor list put into the model.
            view.SelectedBodenartID = waermequelle.BodenartInfo.Werte.ID;

            view.ResumeEvents();
        }
    }
}
