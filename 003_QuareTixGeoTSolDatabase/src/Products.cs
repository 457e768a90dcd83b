/*
 * Holds the fields shared by all products, plus the system template product, and reads both from
 * Firebird result rows. FbProduct fills its head from a PRODUKT list row through ReadProdukt and
 * leaves Complete false; subclasses load their full data with their own Select. Subclasses
 * override Update and Copy, and the base Update always throws. FbSystemTemplate reads either a
 * full template row or a list row, choosing by the columns the row has.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace QuareTix.GeoTSol.Database
{
  public class FbProduct : FbAbstractEntity
  {
    public Guid CompanyID { get; set; }
    public FbProductClass ProductClass { get; set; }
    public bool Visible { get; set; }
    public string PictureFilename { get; set; }
    public DateTime DateOfDatasource { get; set; }
    public FbDatasource Datasource { get; set; }

    /// <summary>
    /// Left out of XML serialization, so an object read back from XML has Complete false.
    /// </summary>
    [XmlIgnore()]
    public bool Complete { get; set; }

    /// <summary>
    /// Name of the manufacturer (HERSTELLER.NAME of CompanyID), filled where products are read.
    /// </summary>
    public string Hersteller { get; set; }

    public object GetPropertyValue(string propertyName)
    {
      // The lookup runs on the runtime type, so subclass properties are found; an unknown name
      // gives null instead of throwing.
      return GetType().GetProperty(propertyName)?.GetValue(this, null);
    }
    
    public bool IsStandard
    {
      // True only when the product's company is the standard manufacturer id.
      get { return CompanyID.Equals(FbStandardProducts.StandardHerstellerId); }
    }

    public FbProduct()
    {
    }

    public virtual void Update(Func<FbCommand> createCommand)
    {
      throw new NotSupportedException("Base method not implemented. Call derived class implementation instead.");
    }

    public virtual void Init()
    {
      InitNew();
    }

    /// <summary>
    /// Reads the head columns of a PRODUKT row (the list view of all products); the class data
    /// are not part of it, so the product stays not Complete.
    /// </summary>
    protected void ReadProdukt(DataRow row)
    {
      Complete = false;
      ID = new Guid((string)row["ID"]);
      Name = (string)row["NAME"];
      // These column names differ from the collector GET_ rows: the class comes from GERAETECLASS,
      // the company Guid text from HERSTELLER and the name from HERSTELLERNAME.
      ProductClass = (FbProductClass)(int)row["GERAETECLASS"];
      CompanyID = new Guid((string)row["HERSTELLER"]);
      Hersteller = FbHelper.SqlToString(row["HERSTELLERNAME"]);
      Visible = (short)row["VISIBLE"] == 1;
      UserDefined = (short)row["USERDEFINED"] == 1;
      PictureFilename = FbHelper.SqlToString(row["PICTURE_FILENAME"]);
      Description = FbHelper.SqlToString(row["DESCRIPTION"]);
      Datasource = (FbDatasource)(int)row["DATASOURCE_ID"];
      DateOfDatasource = (DateTime)row["DATASOURCE_DATE"];
      CreatedAt = (DateTime)row["CREATED_AT"];
      CreatedBy = FbHelper.SqlToString(row["CREATED_BY"]);
      UpdatedAt = (DateTime)row["UPDATED_AT"];
      UpdatedBy = FbHelper.SqlToString(row["UPDATED_BY"]);
    }

    /// <summary>
    /// Copies the base entity fields and these five; Hersteller, Datasource and DateOfDatasource on
    /// copy are left as they were.
    /// </summary>
    public void CopyTo(FbProduct copy)
    {
      base.CopyTo(copy);
      copy.CompanyID = CompanyID;
      copy.ProductClass = ProductClass;
      copy.Visible = Visible;
      copy.PictureFilename = PictureFilename;
      copy.Complete = Complete;
    }

    public override FbAbstractEntity Copy()
    {
      // Shallow copy: reference members are shared with the copy.
      return (FbProduct) MemberwiseClone();
    }
  }

  public class FbSystemTemplate : FbProduct
  {
    public bool IsTrinkwarmwasser { get; set; }
    public bool IsHeizung { get; set; }
    public bool IsSchwimmbad { get; set; }
    public bool IsProzesswaerme { get; set; }
    public bool IsPufferspeicher { get; set; }
    public bool IsLuftkollektor { get; set; }
    public string Filename { get; set; }

    public void ReadBase(DataRow row)
    {
      // Every template field comes from this one row, so the object is Complete at once, unlike
      // after ReadProdukt.
      Complete = true; // Immer alles komplett

      ID = new Guid((string)row["ID"]);
      Name = (string)row["NAME"];
      UserDefined = ((short)row["USERDEFINED"] == 1);
      // Strings are cast directly here, so a DBNull in PICTURE_FILENAME, FILENAME, DESCRIPTION or
      // the audit names throws InvalidCastException.
      PictureFilename = (string)row["PICTURE_FILENAME"];
      IsTrinkwarmwasser = ((short)row["IS_TRINKWARMWASSER"] == 1);
      IsHeizung = ((short)row["IS_HEIZUNG"] == 1);
      IsLuftkollektor = ((short)row["IS_LUFTKOLLEKTOR"] == 1);
      IsSchwimmbad = ((short)row["IS_SCHWIMMBAD"] == 1);
      IsProzesswaerme = ((short)row["IS_PROZESSWAERME"] == 1);
      IsPufferspeicher = ((short)row["IS_PUFFERSPEICHER"] == 1);
      Filename = (string)row["FILENAME"];
      CreatedAt = (DateTime)row["CREATED_AT"];
      CreatedBy = (string)row["CREATED_BY"];
      UpdatedAt = (DateTime)row["UPDATED_AT"];
      UpdatedBy = (string)row["UPDATED_BY"];
      Description = (string)row["DESCRIPTION"];
      CompanyID = new Guid((string)row["COMPANY_ID"]);
    }

    /// <summary>
    /// A SYSTEMEXTENDED row holds the whole template; a PRODUKT row only its head.
    /// </summary>
    public void Read(DataRow row)
    {
      // FILENAME is present only in full template rows, so it selects ReadBase; any other row is
      // read as a PRODUKT head.
      if (row.Table.Columns.Contains("FILENAME"))
        ReadBase(row);
      else
        ReadProdukt(row);
    }

    public static FbSystemTemplate Select(Guid id, Func<FbCommand> createCommand)
    {
      using (var cmd = createCommand())
      using (var tbl = new DataTable())
      using (var ta = new FbDataAdapter(cmd))
      {
        cmd.CommandText = "select * from GET_SYSTEMTEMPLATE('" + id + "')";
        ta.Fill(tbl);

        // --- Objekt initialisieren ---
        var temp = new FbSystemTemplate();
        // Only the first row is read; an empty result throws IndexOutOfRangeException.
        temp.ReadBase(tbl.Rows[0]);
        return temp;
      }
    }

    public override FbAbstractEntity Copy()
    {
      return (FbSystemTemplate) MemberwiseClone();
    }
  }
}
