/*
 * Returns true for Erdwaermekollektoren and Erdwaermesonden, and false for any other
 * WaermequellenTyp.
 */
namespace QuareTix.GeoTSol.Models
{
  public static class WpWaermequellenTypExtensions
  {    
    #region public Methods

    public static bool IsErdreich(this WaermequellenTyp typ)
    {
      return typ == WaermequellenTyp.Erdwaermekollektoren ||
        typ == WaermequellenTyp.Erdwaermesonden;
    }
    #endregion
  }
}
