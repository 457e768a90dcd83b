/*
 * Moves the groundwater heat-source page's values between an IGrundwasserPageView and the model's
 * heat-source and heat-pump info. On each edit, DataChanged writes the view's input into the
 * model, has the main presenter check the model, then refreshes the view with display text, units
 * and validity flags. Which fields are exchanged depends on the heat pump's medium: with
 * SOLE_WASSER, the intermediate-circuit temperature drop and pump power are included and the
 * intermediate-circuit controls are enabled. Otherwise only the source volume flow is exchanged.
 */
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol {
  public class GrundwasserPagePresenter : AbstractPagePresenter {
    /// <summary>
    /// Hides the base View behind the page-specific interface by casting, so its typed members can
    /// be used directly.
    /// </summary>
    private new IGrundwasserPageView View {
      get {
        return (IGrundwasserPageView)base.View;
      }
    }
    public GrundwasserPagePresenter(int position, IGrundwasserPageView view)
    : base(position, view) {
      this.IsEnabled = true;
      // Registers this presenter with the view before caption, tooltip and button images are set.
      this.View.SetPresenter(this);
      this._caption = global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_HeatSource;
      this.TooltipForButton = global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_HeatSource;
      this._buttonBitmap = global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.waermequelle;
      this.HoverButtonBitmap = global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.waermequelle_ro;
      this.PressedButtonBitmap = global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.waermequelle_ch;
    }

    /// <summary>
    /// The order matters: reading first lets CheckModel see the new input, and updating last shows
    /// the checked values and validity flags.
    /// </summary>
    public void DataChanged() {
      this.ReadFromView();
      this._mainPresenter.CheckModel();
      this.UpdateView();
    }

    public override void ReadFromView() {
      // The model's heat source must be a GrundwasserInfo, or this cast throws
      // InvalidCastException.
      GrundwasserInfo warmequelle = (GrundwasserInfo)_model.WaermequelleInfo;
      warmequelle.MinTemperatur.SetUserValue(View.MinTemperatur);
      warmequelle.MaxTemperatur.SetUserValue(View.MaxTemperatur);
      // This day value is stored directly on Werte, while the other fields go through
      // SetUserValue.
      warmequelle.Werte.TagMinTemperatur = View.TagMinTemperatur;
      warmequelle.NennleistungGrundwasserpumpe.SetUserValue(View.NennleistungGrundwasserpumpe);
      // With a SOLE_WASSER pump, the intermediate-circuit drop is written to the heat source and
      // the circuit pump power to the heat pump's NennleistungSolepumpe.
      if (_model.WaermepumpeInfo.Medium == WpMedienTyp.SOLE_WASSER) {
        WpSoleWasserInfo wp = (WpSoleWasserInfo)_model.WaermepumpeInfo;
        warmequelle.TemperaturabsenkungZwischenkreis.SetUserValue(View.ZwischenkreisTemperaturabsenkung);
        wp.NennleistungSolepumpe.SetUserValue(View.NennleistungZwischenkreispumpe);
        ((WaermepumpeInfo)wp).VolumenstromNennQuelle.SetUserValue(View.VolumenstromGrundwasserpumpe);
      } else {
        // Any medium other than SOLE_WASSER is cast to WpWasserWasserInfo, and the cast throws if
        // the pump is another type.
        WpWasserWasserInfo wp = (WpWasserWasserInfo)_model.WaermepumpeInfo;
        ((WaermepumpeInfo)wp).VolumenstromNennQuelle.SetUserValue(View.VolumenstromGrundwasserpumpe);
      }
    }

    public override bool NeedsSimulation {
      get {
        return false;
      }
    }

    public override string HelpTopicId {
      get {
        return HelpIDs.GetUrl(iHPqkTYUuKnjs7tZTcg.OOsVyxYjZVMqU2siZaF.sUQYW8Kkqf(772642130 ^ 772666976));
      }
    }

    public override void UpdateView() {
      string text, unit;
      GrundwasserInfo warmequelle = (GrundwasserInfo)_model.WaermequelleInfo;
      // View events stay suspended until ResumeEvents at the end, while every field is written.
      View.SuspendEvents();
      warmequelle.MinTemperatur.GetGuiTextAndUnit(out text, out unit);
      View.MinTemperatur = text;
      View.MinTemperatur_Unit = unit;
      View.MinTemperatur_Valid = warmequelle.Validator.CheckMinTemperatur();
      warmequelle.MaxTemperatur.GetGuiTextAndUnit(out text, out unit);
      View.MaxTemperatur = text;
      View.MaxTemperatur_Unit = unit;
      View.MaxTemperatur_Valid = warmequelle.Validator.CheckMaxTemperatur();
      View.TagMinTemperatur = warmequelle.Werte.TagMinTemperatur;
      warmequelle.NennleistungGrundwasserpumpe.GetGuiTextAndUnit(out text, out unit);
      View.NennleistungGrundwasserpumpe = text;
      View.NennleistungGrundwasserpumpe_Unit = unit;
      View.NennleistungGrundwasserpumpe_Valid = warmequelle.Validator.CheckNennleistungGrundwasserpumpe();
      // The intermediate-circuit inputs are enabled only for a SOLE_WASSER pump, matching the
      // fields filled in below.
      View.EnableZwischenkreis(_model.WaermepumpeInfo.Medium == WpMedienTyp.SOLE_WASSER);
      if (_model.WaermepumpeInfo.Medium == WpMedienTyp.SOLE_WASSER) {
        WpSoleWasserInfo waermepumpe = (WpSoleWasserInfo)_model.WaermepumpeInfo;
        ((GrundwasserInfo)warmequelle).TemperaturabsenkungZwischenkreis.GetGuiTextAndUnit(out text, out unit);
        View.ZwischenkreisTemperaturabsenkung = text;
        View.ZwischenkreisTemperaturabsenkung_Unit = unit;
        View.ZwischenkreisTemperaturabsenkung_Valid = warmequelle.Validator.CheckTemperaturabsenkungZwischenkreis();
        waermepumpe.NennleistungSolepumpe.GetGuiTextAndUnit(out text, out unit);
        View.NennleistungZwischenkreispumpe = text;
        View.NennleistungZwischenkreispumpe_Unit = unit;
        View.NennleistungZwischenkreispumpe_Valid = waermepumpe.Validator.CheckNennleistungSolepumpe();
        ((WaermepumpeInfo)waermepumpe).VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
        View.VolumenstromGrundwasserpumpe = text;
        View.VolumenstromGrundwasserpumpe_Unit = unit;
        // The same volume-flow field is validated with the brine-pump rule here and with the
        // groundwater-pump rule in the other branch.
        View.VolumenstromGrundwasserpumpe_Valid = waermepumpe.Validator.CheckVolumenstromSolepumpe();
      } else {
        WpWasserWasserInfo waermepumpe = (WpWasserWasserInfo)_model.WaermepumpeInfo;
        ((WaermepumpeInfo)waermepumpe).VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
        View.VolumenstromGrundwasserpumpe = text;
        View.VolumenstromGrundwasserpumpe_Unit = unit;
        View.VolumenstromGrundwasserpumpe_Valid = waermepumpe.Validator.CheckVolumenstromGrundwasserpumpe();
      }
      View.ResumeEvents();
    }
  }
}
