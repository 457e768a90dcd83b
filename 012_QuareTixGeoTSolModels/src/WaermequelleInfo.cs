/*
 * Abstract base for the heat source models. It registers its four subclasses with XmlSerializer so
 * that a base-typed field can hold any of them. Copy defaults to a shallow MemberwiseClone, and
 * the source pump total defaults to the heat pump's LeistungQuellenpumpe.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{  
  /// <summary>
  /// Wird von den Weerquellen-UndKollektoren geerbt.
  /// </summary>
  [XmlInclude(typeof(GrundwasserInfo))]
  [XmlInclude(typeof(LuftInfo))]
  [XmlInclude(typeof(ErdwaermesondeInfo))]
  [XmlInclude(typeof(ErdwaermekollektorInfo))]
  public abstract class WaermequelleInfo : IModelCheckable, IModelCopyable<WaermequelleInfo>, IModelUIEquatable<WaermequelleInfo>
  {
    #region IModelCheckable Members
    public abstract void Check(List<StatusMessage> messages);
    #endregion

    #region IModelCopyable<WaermequelleInfo> Members
    public virtual WaermequelleInfo Copy()
    {
      return (WaermequelleInfo)this.MemberwiseClone();
    }
    #endregion

    #region public Methods

    public virtual double GesamtleistungQuellenpumpen(WaermepumpeInfo wp)
    {
      return wp.LeistungQuellenpumpe;         
    }
    #endregion

    public abstract bool UIEquals(WaermequelleInfo other);
    public abstract WaermequellenTyp QuellenTyp { get; }

    /// <summary>
    /// Every source type except Luft reports auxiliary energy; the value is derived from QuellenTyp
    /// on each read and is not serialized.
    /// </summary>
    [XmlIgnore]
    public bool HasAuxiliaryEnergy { get { return QuellenTyp != WaermequellenTyp.Luft; } }
    public abstract string GetGesamtPumpenleistungToTsolValue(WaermepumpeInfo wp);

    public abstract void Retranslate();
  }  
}
