/*
 * Air as a heat source: it has nothing to check or retranslate, and UIEquals counts it as equal to
 * anything, null included. Its pump power comes from the heat pump's fan.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
  public class LuftInfo : WaermequelleInfo
  {    
    #region IModelCheckable Members
    public override void Check(List<StatusMessage> messages)
    {      
    }
    #endregion

    public override bool UIEquals(WaermequelleInfo other)
    {
      //there is nothing to check yet
      return true;
    }

    [XmlIgnore]
    public override WaermequellenTyp QuellenTyp
    {
      get { return WaermequellenTyp.Luft; }
    }

    public override void Retranslate()
    {
      //there is nothing to do yet
    }

    public override string GetGesamtPumpenleistungToTsolValue(WaermepumpeInfo wp)
    {
      // Requires wp to be a WpLuftWasserInfo; any other heat pump type throws
      // InvalidCastException.
      return ((WpLuftWasserInfo)wp).NennleistungVentilator.ToTSolValue();
    }
  }
}
