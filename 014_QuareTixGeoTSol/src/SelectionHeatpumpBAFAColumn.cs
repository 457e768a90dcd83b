/*
 * Text column that labels a heat pump by its source, testing user-defined, then BAFA list, then
 * standard (empty text), and otherwise manufacturer.
 */
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol {
  public class SelectionHeatpumpBAFAColumn : SelectionTextColumn {
    public override object FormatValueForOutput(FbProduct p) {
      string result;
      // as yields null for a product that is not an FbWaermepumpe, which then fails on the next
      // check.
      var w = p as FbWaermepumpe;

      if(w.UserDefined)
        result = Resources.RS_Benutzerdefiniert;
      else if(w.FromBafaListe)
        result = "BAFA";
      else if(w.IsStandard)
        result = string.Empty;
      else
        result = Resources.RS_Hersteller;

      return result;
    }
  }
}
