/*
 * Maps one boiler product between the Firebird database and an in-memory entity. Select runs the
 * GET_KESSEL procedure and fills the entity through ReadBase, adding the audit columns afterwards.
 * Update writes every field back through UPDATE_KESSEL, shifting the return temperatures back by
 * the constant that ReadBase added. Equals compares only the boiler-specific fields, with a
 * tolerance for doubles, and GetHashCode hashes only the exactly compared ones.
 * NachheizungsKennungNotTranslated turns the heater code into a type name through a fixed table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuareTix.Common;
using QuareTix.Drawing;
using FirebirdSql.Data.FirebirdClient;

namespace QuareTix.GeoTSol.Database
{
  public class FbKessel : FbProduct
  {
    /// <summary>
    /// These seven type strings are the same text as the map entries 3, 4, 6, 7, 9, 10 and 11
    /// below, so a code looked up there can be compared against them.
    /// </summary>
    public const string DBProducttypeGaskessel = "Gaskessel";
    public const string DBProducttypeGasbrennwertkessel = "Gasbrennwertkessel";
    public const string DBProducttypeOelkessel = "Oelkessel";
    public const string DBProducttypeOelbrennwertkessel = "Oelbrennwertkessel";
    public const string DBProducttypeHolzkessel = "Holzkessel";
    public const string DBProducttypeFestbrennstoffkessel = "Festbrennstoffkessel";
    public const string DBProducttypePelletkessel = "Pelletkessel";

    public double Nennleistung { get; set; }
    public int NachheizungsKennung { get; set; }
    public string NachheizungsName { get; set; }
    public int ModulierungsartKennung { get; set; }
    public int BrennstoffNr { get; set; }
    public double SpreizungNenn { get; set; }
    public double SpreizungMin { get; set; }
    public double SpreizungMax { get; set; }
    public double ErsteStufeLeistung { get; set; }
    public double ErsteStufeSpreizung { get; set; }
    public double Nutzungsgrad_WW_HO { get; set; }
    public double Nutzungsgrad_WW { get; set; }
    public double Ruecklauf_T_Min { get; set; }
    public double Ruecklauf_T_High { get; set; }
    public double Ruecklauf_T_High_eta { get; set; }
    public double Ruecklauf_T_High_eta_HO { get; set; }
    public double Ruecklauf_T_Low { get; set; }
    public double Ruecklauf_T_Low_eta { get; set; }
    public double Ruecklauf_T_Low_eta_HO { get; set; }
    public bool Ruecklaufbeimischung { get; set; }


    /// <summary>
    /// MemberwiseClone gives a shallow copy: value fields are duplicated, while reference fields
    /// such as the strings are shared with the source.
    /// </summary>
    public override FbAbstractEntity Copy()
    {
      return (FbKessel)MemberwiseClone();
    }


    /// <summary>
    /// Fills the base product fields and every boiler field from one GET_KESSEL row and marks the
    /// entity as not Complete. Direct casts need each column to be present and of the exact type,
    /// so a DBNull in a cast column throws InvalidCastException. Only DESCRIPTION and HERSTELLER go
    /// through FbHelper.SqlToString. PictureFilename is always reset to "" rather than read.
    /// </summary>
    public void ReadBase(DataRow row)
    {
      Complete = false;
      ID = new Guid((string)row["ID"]);
      Name = (string)row["NAME"];
      ProductClass = FbProductClass.Kessel;
      // Only the value 1 counts as true; 0 and any other number give false. USERDEFINED and
      // RUECKLAUFBEIMISCHUNG follow the same rule.
      Visible = (short)row["VISIBLE"] == 1;
      UserDefined = (short)row["USERDEFINED"] == 1;
      PictureFilename = "";
      Description = FbHelper.SqlToString(row["DESCRIPTION"]);
      CompanyID = new Guid((string)row["COMPANY_ID"]);
      Hersteller = FbHelper.SqlToString(row["HERSTELLER"]);
      // The integer id is cast straight to the enum, so an id with no named member still loads as
      // a bare numeric value.
      Datasource = (FbDatasource)((int)row["DATASOURCE_ID"]);
      DateOfDatasource = (DateTime)row["DATASOURCE_DATE"];

      Nennleistung = (double)row["NENNLEISTUNG"];
      NachheizungsKennung = (int)row["NACHHEIZUNGS_KENNUNG"];
      NachheizungsName = (string)row["NACHHEIZUNGSTYP"];
      ModulierungsartKennung = (int)row["MODULIERUNGSART_KENNUNG"];
      BrennstoffNr = (int)row["BRENNSTOFF_NR"];
      SpreizungNenn = (double)row["SPREIZUNG_NENN"];
      SpreizungMin = (double)row["SPREIZUNG_MIN"];
      SpreizungMax = (double)row["SPREIZUNG_MAX"];
      ErsteStufeLeistung = (double)row["ERSTE_STUFE_LEISTUNG"];
      ErsteStufeSpreizung = (double)row["ERSTE_STUFE_SPREIZUNG"];
      Nutzungsgrad_WW_HO = (double)row["NUTZUNGSGRAD_WW_HO"];
      Nutzungsgrad_WW = (double)row["NUTZUNGSGRAD_WW"];
      // The three return temperatures are held in memory shifted by this constant. Update
      // subtracts the same constant before writing, so a read and write round trip leaves the
      // stored value unchanged. The eta fields stay unshifted.
      Ruecklauf_T_Min = (double)row["RUECKLAUF_T_MIN"] + PhysikHelper.KelvinNullGradCelsius;
      Ruecklauf_T_High = (double)row["RUECKLAUF_T_HIGH"] + PhysikHelper.KelvinNullGradCelsius;
      Ruecklauf_T_High_eta = (double)row["RUECKLAUF_T_HIGH_ETA"];
      Ruecklauf_T_High_eta_HO = (double)row["RUECKLAUF_T_HIGH_ETA_HO"];
      Ruecklauf_T_Low = (double)row["RUECKLAUF_T_LOW"] + PhysikHelper.KelvinNullGradCelsius;
      Ruecklauf_T_Low_eta = (double)row["RUECKLAUF_T_LOW_ETA"];
      Ruecklauf_T_Low_eta_HO = (double)row["RUECKLAUF_T_LOW_ETA_HO"];
      Ruecklaufbeimischung = (short)row["RUECKLAUFBEIMISCHUNG"] == 1;
    }


    /// <summary>
    /// Head of a PRODUKT row only, for product lists; Select loads the boiler data.
    /// </summary>
    public void Read(DataRow row)
    {
      ReadProdukt(row);
    }

    /// <summary>
    /// Loads the boiler with the given id, including its audit fields. The command comes from the
    /// caller and is disposed here. An id with no row leaves the table empty, and Rows[0] then
    /// throws IndexOutOfRangeException.
    /// </summary>
    public static FbKessel Select(Guid id, Func<FbCommand> createCommand)
    {
      using (var cmd = createCommand())
      {
        using (var table = new DataTable())
        {
          using (var adapter = new FbDataAdapter(cmd)
          {
            SelectCommand =
            {
              CommandText = $"select * from GET_KESSEL('{id}')"
            }
          })
          {
            adapter.Fill(table);

            var row = table.Rows[0];
            var entity = new FbKessel();
            entity.ReadBase(table.Rows[0]);
            // The audit columns are read here rather than in ReadBase, so ReadBase can be used on
            // rows that do not carry them.
            entity.CreatedAt = (DateTime)row["CREATED_AT"];
            entity.CreatedBy = (string)row["CREATED_BY"];
            entity.UpdatedAt = (DateTime)row["UPDATED_AT"];
            entity.UpdatedBy = (string)row["UPDATED_BY"];
            return entity;
          }
        }
      }
    }
    
    /// <summary>
    /// Writes all fields through UPDATE_KESSEL; the returned rows are filled into a table that is
    /// then discarded. The adapter is built on cmd, so setting SelectCommand.CommandText changes
    /// cmd itself. The parameters added below therefore belong to the same command. Free-text
    /// values go in as parameters and null strings become "". Doubles use "F15" with the invariant
    /// culture, so 12.5 is written as 12.500000000000000 with a point in any locale.
    /// </summary>
    public override void Update(Func<FbCommand> createCommand)
    {
      using (var cmd = createCommand())
      {
        using (var table = new DataTable())
        {
          using (var adapter = new FbDataAdapter(cmd)
          {
            SelectCommand =
            {
              CommandText =
                $"select * from UPDATE_KESSEL("
                + $"'{ID.ToString().ToUpper()}', "  // ID
                + "@NAME, " // NAME
                + $"'{CompanyID}', "  // COMPANY_ID
                + "@PICTURE, "  // PICTURE
                + $"'{(int)Datasource}', "    // DATASOURCE_ID
                + $"'{FbHelper.DateTimeToSql(DateOfDatasource)}', "  // DATASOURCE_DATE
                + $"'{Convert.ToInt32(UserDefined)}', "  // USERDEFINED
                + $"'{Convert.ToInt32(Visible)}', "  // VISIBLE
                + "@DESCRIPTION, " // DESCRIPTION
                + $"'{Nennleistung.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // NENNLEISTUNG
                + $"'{NachheizungsKennung}', "  // NACHHEIZUNGS_KENNUNG
                + $"'{ModulierungsartKennung}', "  // MODULIERUNGSART_KENNUNG
                + $"'{BrennstoffNr}', "  // BRENNSTOFF_NR
                + $"'{SpreizungNenn.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // SPREIZUNG_NENN
                + $"'{SpreizungMin.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // SPREIZUNG_MIN
                + $"'{SpreizungMax.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // SPREIZUNG_MAX
                + $"'{ErsteStufeLeistung.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // ERSTE_STUFE_LEISTUNG
                + $"'{ErsteStufeSpreizung.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // ERSTE_STUFE_SPREIZUNG
                + $"'{Nutzungsgrad_WW.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // NUTZUNGSGRAD_WW
                + $"'{Nutzungsgrad_WW_HO.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // NUTZUNGSGRAD_WW_HO
                + $"'{(Ruecklauf_T_Min - PhysikHelper.KelvinNullGradCelsius).ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // RUECKLAUF_T_MIN
                + $"'{(Ruecklauf_T_High - PhysikHelper.KelvinNullGradCelsius).ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // RUECKLAUF_T_HIGH
                + $"'{Ruecklauf_T_High_eta.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // RUECKLAUF_T_HIGH_ETA
                + $"'{Ruecklauf_T_High_eta_HO.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // RUECKLAUF_T_HIGH_ETA_HO
                + $"'{(Ruecklauf_T_Low - PhysikHelper.KelvinNullGradCelsius).ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // RUECKLAUF_T_LOW
                + $"'{Ruecklauf_T_Low_eta.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // RUECKLAUF_T_LOW_ETA
                + $"'{Ruecklauf_T_Low_eta_HO.ToString("F15", System.Globalization.CultureInfo.InvariantCulture)}', "  // RUECKLAUF_T_LOW_ETA_HO
                + $"'{Convert.ToInt32(Ruecklaufbeimischung)}', "  // RUECKLAUFBEIMISCHUNG
                + $"'{FbHelper.DateTimeToSql(UpdatedAt)}', "  // UPDATED_AT
                + "@UPDATED_BY, "  // UPDATED_BY
                + $"'{FbHelper.DateTimeToSql(CreatedAt)}', "  // CREATED_AT
                + "@CREATED_BY)"   // CREATED_BY
            }
          })

          {
            // The parameters must be on cmd before Fill runs, because Fill executes the command.
            cmd.Parameters.AddWithValue("@NAME", Name ?? "");
            cmd.Parameters.AddWithValue("@PICTURE", PictureFilename ?? "");
            cmd.Parameters.AddWithValue("@DESCRIPTION", Description ?? "");
            cmd.Parameters.AddWithValue("@UPDATED_BY", UpdatedBy ?? "");
            cmd.Parameters.AddWithValue("@CREATED_BY", CreatedBy ?? "");
            adapter.Fill(table);
          }
        }
      }
    }


    /// <summary>
    /// Exact type match is not required: any object that is an FbKessel, including a subclass, can
    /// compare equal. Because obj is typed as object, the == check is a reference test that returns
    /// early for the same instance. The NachheizungsName check uses string ==, so two nulls count
    /// as equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (!(obj is FbKessel))
        return false;

      if (this == obj)
      {
        return true;
      }

      var productKessel = (FbKessel)obj;
      // Doubles go through MathHelper.AreClose so that tiny rounding differences from the database
      // round trip do not break equality. The integer codes, the name and the flag are compared
      // exactly.
      return MathHelper.AreClose(Nennleistung, productKessel.Nennleistung)
        && NachheizungsKennung == productKessel.NachheizungsKennung
        && NachheizungsName == productKessel.NachheizungsName
        && ModulierungsartKennung == productKessel.ModulierungsartKennung
        && BrennstoffNr == productKessel.BrennstoffNr
        && MathHelper.AreClose(SpreizungNenn, productKessel.SpreizungNenn)
        && MathHelper.AreClose(SpreizungMin, productKessel.SpreizungMin)
        && MathHelper.AreClose(SpreizungMax, productKessel.SpreizungMax)
        && MathHelper.AreClose(ErsteStufeLeistung, productKessel.ErsteStufeLeistung)
        && MathHelper.AreClose(ErsteStufeSpreizung, productKessel.ErsteStufeSpreizung)
        && MathHelper.AreClose(Nutzungsgrad_WW_HO, productKessel.Nutzungsgrad_WW_HO)
        && MathHelper.AreClose(Nutzungsgrad_WW, productKessel.Nutzungsgrad_WW)
        && MathHelper.AreClose(Ruecklauf_T_Min, productKessel.Ruecklauf_T_Min)
        && MathHelper.AreClose(Ruecklauf_T_High, productKessel.Ruecklauf_T_High)
        && MathHelper.AreClose(Ruecklauf_T_High_eta, productKessel.Ruecklauf_T_High_eta)
        && MathHelper.AreClose(Ruecklauf_T_High_eta_HO, productKessel.Ruecklauf_T_High_eta_HO)
        && MathHelper.AreClose(Ruecklauf_T_Low, productKessel.Ruecklauf_T_Low)
        && MathHelper.AreClose(Ruecklauf_T_Low_eta, productKessel.Ruecklauf_T_Low_eta)
        && MathHelper.AreClose(Ruecklauf_T_Low_eta_HO, productKessel.Ruecklauf_T_Low_eta_HO)
        && Ruecklaufbeimischung == productKessel.Ruecklaufbeimischung;
    }


    public override int GetHashCode()
    {
      // Only the fields that Equals compares exactly are hashed. Equals compares the doubles with
      // a tolerance and ignores the base fields, so neither can go into the hash.
      int hashCode = 1796759165;
      hashCode = hashCode * -1521134295 + NachheizungsKennung.GetHashCode();
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NachheizungsName);
      hashCode = hashCode * -1521134295 + ModulierungsartKennung.GetHashCode();
      hashCode = hashCode * -1521134295 + BrennstoffNr.GetHashCode();
      hashCode = hashCode * -1521134295 + Ruecklaufbeimischung.GetHashCode();
      return hashCode;
    }


    /// <summary>
    /// Fixed translation from the heater code stored in NachheizungsKennung to a type name, with
    /// keys 1 to 13.
    /// </summary>
    private static readonly Dictionary<int, string> _productTypeMap = new Dictionary<int, string>()
    {
      {1, "Waermepumpe"},
      {2, "Durchlauferhitzer"},
      {3, "Gaskessel"},
      {4, "Gasbrennwertkessel"},
      {5, "Gastherme"},
      {6, "Oelkessel"},
      {7, "Oelbrennwertkessel"},
      {8, "Oeltherme"},
      {9, "Holzkessel"},
      {10, "Festbrennstoffkessel"},
      {11, "Pelletkessel"},
      {12, "Fernwaerme"},
      {13, "BHKW"},
    };
    /// <summary>
    /// The indexer lookup throws KeyNotFoundException for any code outside 1 to 13. For example, a
    /// default NachheizungsKennung of 0 throws, while 9 gives "Holzkessel".
    /// </summary>
    public string NachheizungsKennungNotTranslated => _productTypeMap[NachheizungsKennung];


  }
}
