/*
 * Gives each product class a display name taken from the localized Resources strings, as an
 * extension method on FbProductClass. Most classes map to one resource string. The three heat pump
 * classes join the heat pump name with their medium in parentheses.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Database
{
  static public class LocalizedProductClass
  {
    /// <summary>
    /// A class without a case here throws ArgumentException with a German message, so a new
    /// FbProductClass value needs its own case before it can be shown.
    /// </summary>
    public static string Localized(this FbProductClass productClass)
    {
      string localized;
      switch (productClass)
      {
        // The class without WT uses the plain resource name; the MitWT variant below has its own
        // string.
        case FbProductClass.HeizungspufferspeicherOhneWT:
          localized = Resources.RS_Heizungspufferspeicher;
          break;
        case FbProductClass.HeizungspufferspeicherMitWT:
          localized = Resources.RS_HeizungspufferspeicherMitWT;
          break;
        case FbProductClass.TrinkwasserspeicherOhneWT:
          localized = Resources.RS_Trinkwasserspeicher;
          break;
        case FbProductClass.TrinkwasserspeicherMonovalent:
          localized = Resources.RS_MonovalenterTrinkwasserspeicher;
          break;
        case FbProductClass.TrinkwasserspeicherBivalent:
          localized = Resources.RS_BivalenterTrinkwasserspeicher;
          break;
        case FbProductClass.Kombispeicher:
          localized = Resources.RS_Kombispeicher;
          break;
        case FbProductClass.Kessel:
          localized = Resources.RS_Kessel;
          break;
        case FbProductClass.Flachkollektor:
          localized = Resources.RS_KollektorFlachkollektor;
          break;
        case FbProductClass.Roehrenkollektor:
          localized = Resources.RS_KollektorRoehrenkollektor;
          break;
        case FbProductClass.Absorbermatte:
          localized = Resources.RS_KollektorAbsorbermatte;
          break;
        case FbProductClass.SoleWasserWaermepumpe:
          // Composed as RS_Waermepumpe, a space, then RS_Medium_Sole_Wasser in parentheses; the
          // next two cases follow the same pattern.
          localized = Resources.RS_Waermepumpe + " (" + Resources.RS_Medium_Sole_Wasser + ")";
          break;
        case FbProductClass.WasserWasserWaermepumpe:
          localized = Resources.RS_Waermepumpe + " (" + Resources.RS_Medium_Wasser_Wasser + ")";
          break;
        case FbProductClass.LuftWasserWaermepumpe:
          localized = Resources.RS_Waermepumpe + " (" + Resources.RS_Medium_Luft_Wasser + ")";
          break;
        default: throw new ArgumentException(
          string.Format("Der Wert {0} des Aufzählungstypen ist nicht lokalisiert!", productClass));
      }
      return localized;
    }
  }
}
