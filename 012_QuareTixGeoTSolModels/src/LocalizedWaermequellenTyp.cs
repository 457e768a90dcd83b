/*
 * Turns a WaermequellenTyp into its display text from the Resources strings; the text is looked up
 * on every call, so it follows whatever resource language is in effect at that moment.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Models
{
  public static class LocalizedWaermequellenTyp
  {
    #region public Methods

    public static string Localized(this WaermequellenTyp quelle)
    {
      switch (quelle)
      {
        case WaermequellenTyp.Erdwaermesonden:
          return Resources.RS_Erdwaermesonden;
        case WaermequellenTyp.Luft:
          return Resources.RS_Aussenluft;
        case WaermequellenTyp.Erdwaermekollektoren:
          return Resources.RS_Erdkollektoren;
        case WaermequellenTyp.Grundwasser:
          return Resources.RS_Grundwasser;
        default:
          // Any value other than the four handled members, such as an integer cast to the enum,
          // throws ArgumentException.
          throw new ArgumentException(string.Format("unexpected WaermequellenTyp {0}", quelle));
      }
    }

    #endregion
  }
}
