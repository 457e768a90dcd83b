/*
 * Holds a solar collector product and moves it between Firebird stored procedures and memory.
 * Select picks a GET_ procedure from the product class and fills a DataTable. It reads the shared
 * columns through ReadBase, then the class-specific IAM columns, and only then marks the object
 * Complete; Read takes just the list-view head of a PRODUKT row. Update builds the call to the
 * matching UPDATE_ procedure as text, and SqlUpdateText supplies the shared quoted arguments that
 * come before each class's own values. The two temperatures are held in memory shifted by
 * PhysikHelper.KelvinNullGradCelsius and shifted back when written.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Globalization;
using QuareTix.Common;
using FirebirdSql.Data.FirebirdClient;

namespace QuareTix.GeoTSol.Database
{
  public class FbKollektor : FbProduct
  {
      // ReSharper disable once InconsistentNaming
    public const int COUNT_IAM = 19;

    public double Bruttoflaeche { get; set; }
    public double Bezugsflaeche { get; set; }
    public int BezugsflaechenartID { get; set; }
    public double Laenge { get; set; }
    public double Breite { get; set; }
    public double Hoehe { get; set; }
    public double Gewicht { get; set; }
    public double Kollektorvolumen { get; set; }
    /// <summary>
    /// Held shifted: ReadBase adds KelvinNullGradCelsius to the stored value and SqlUpdateText
    /// subtracts it again before writing, so an unchanged value goes back to the database as it was
    /// read.
    /// </summary>
    public double Stillstandstemperatur { get; set; }
    public double SpezWaermekapazitaet { get; set; }
    public double Wirkungsgrad { get; set; }
    public double Wirkungsgrad_b { get; set; }
    public bool HatZweiKennlinien { get; set; }
    /// <summary>
    /// Shifted the same way as Stillstandstemperatur, by adding the offset on read and subtracting
    /// it on write.
    /// </summary>
    public double Umschalttemperatur { get; set; }
    public double Koeff_a1 { get; set; }
    public double Koeff_a2 { get; set; }
    public double Koeff_a3 { get; set; }
    public double Koeff_a4 { get; set; }
    public double Koeff_b1 { get; set; }
    public double Koeff_b2 { get; set; }
    public double Koeff_b3 { get; set; }
    public double Koeff_b4 { get; set; }
    public bool HatDrainback { get; set; }
    public bool HatSolarKeymark { get; set; }
    public bool HatTestreport { get; set; }
    public bool IstBezugAufKollektoreintritt { get; set; }   

    // --- Bauart ---
    public double IAM_Diffus { get; set; }
    /// <summary>
    /// Select sets this only for Absorbermatte and Flachkollektor, and only their UPDATE_ calls
    /// send it; after Select a Roehrenkollektor keeps the default 0.
    /// </summary>
    public double IAM_50 { get; set; }

    // --- Röhrenkollektor ---
    public double[] IAML { get; set; }
    /// <summary>
    /// IAML and IAMQ are filled and written only for Roehrenkollektor; Copy clones both arrays and
    /// Equals compares them element by element.
    /// </summary>
    public double[] IAMQ { get; set; }
    /// <summary>
    /// Select reads this from an int column and widens it to double.
    /// </summary>
    public double AnzahlRoehren { get; set; }

    public FbKollektor()
    {
      // Both arrays get COUNT_IAM entries here, so Select can fill them by index and Update can
      // write them without a null check; entry i belongs to the column suffix i*5, from 0 to 90.
      IAML = new double[COUNT_IAM];
      IAMQ = new double[COUNT_IAM];
    }

    /// <summary>
    /// Reads the columns shared by all three GET_ collector procedures; the names
    /// (PRODUCT_CLASS_ID, COMPANY_ID) differ from PRODUKT rows, so this fits only those results.
    /// Direct casts mean a DBNull in any non-text column throws InvalidCastException. Complete
    /// stays false until Select has also read the class-specific columns.
    /// </summary>
    public void ReadBase(DataRow row)
    {
      Complete = false;

      ID = new Guid((string)row["ID"]);
      Name = (string)row["NAME"];
      ProductClass = (FbProductClass)(int)row["PRODUCT_CLASS_ID"];
      Visible = (short)row["VISIBLE"] == 1;
      UserDefined = (short)row["USERDEFINED"] == 1;
      // No picture column is read, so unless it is set later, SqlUpdateText writes an empty
      // picture name back.
      PictureFilename = "";
      Description = FbHelper.SqlToString(row["DESCRIPTION"]);
      CompanyID = new Guid((string)row["COMPANY_ID"]);
      Hersteller = FbHelper.SqlToString(row["HERSTELLER"]);
      Datasource = (FbDatasource)(int)row["DATASOURCE_ID"];
      DateOfDatasource = (DateTime)row["DATASOURCE_DATE"];
      Bruttoflaeche = (double)row["BRUTTOFLAECHE"];
      Bezugsflaeche = (double)row["BEZUGSFLAECHE"];
      BezugsflaechenartID = (int)row["BEZUGSFLAECHENART_ID"];
      Laenge = (double)row["LAENGE"];
      Breite = (double)row["BREITE"];
      Hoehe = (double)row["HOEHE"];
      Gewicht = (double)row["GEWICHT"];
      Kollektorvolumen = (double)row["KOLLEKTORVOLUMEN"];
      Stillstandstemperatur = (double)row["STILLSTANDSTEMPERATUR"] + PhysikHelper.KelvinNullGradCelsius;
      SpezWaermekapazitaet = (double)row["SPEZ_WAERMEKAPAZITAET"];
      Wirkungsgrad = (double)row["WIRKUNGSGRAD"];
      Wirkungsgrad_b = (double)row["WIRKUNGSGRAD_B"];
      HatZweiKennlinien = (short)row["HAT_ZWEI_KENNLINIEN"] == 1;
      Umschalttemperatur = (double)row["UMSCHALTTEMPERATUR"] + PhysikHelper.KelvinNullGradCelsius;
      Koeff_a1 = (double)row["KOEFF_A1"];
      Koeff_a2 = (double)row["KOEFF_A2"];
      Koeff_a3 = (double)row["KOEFF_A3"];
      Koeff_a4 = (double)row["KOEFF_A4"];
      Koeff_b1 = (double)row["KOEFF_B1"];
      Koeff_b2 = (double)row["KOEFF_B2"];
      Koeff_b3 = (double)row["KOEFF_B3"];
      Koeff_b4 = (double)row["KOEFF_B4"];
      HatDrainback = (short)row["HAT_DRAINBACK"] == 1;
      HatSolarKeymark = (short)row["HAT_SOLAR_KEYMARK"] == 1;
      HatTestreport = (short)row["HAT_TESTREPORT"] == 1;
      IstBezugAufKollektoreintritt = (short)row["IST_BEZUG_AUF_KOLLEKTOREINTRITT"] == 1;
    }

    /// <summary>
    /// Head of a PRODUKT row only, for product lists; Select loads the collector data.
    /// </summary>
    public void Read(DataRow row)
    {
      ReadProdukt(row);
    }

    /// <summary>
    /// Loads one complete collector by id. bauart picks both the GET_ procedure and the extra
    /// columns read, so it must match the product's stored class. Any class other than the three
    /// collector classes throws before the database is touched.
    /// </summary>
    public static FbKollektor Select(Guid id, FbProductClass bauart, Func<FbCommand> createCommand)
    {
      // The command comes from the caller's factory and is disposed at the end of this block,
      // together with the adapter and the table.
      using (var cmd = createCommand())
      using (var tbl = new DataTable())
      using (var ta = new FbDataAdapter(cmd))
      {
        string statement;
        // ReSharper disable once SwitchStatementMissingSomeCases
        switch (bauart)
        {
          case FbProductClass.Absorbermatte:
            // The Guid goes in with its default hyphenated format, inside single quotes, as the
            // procedure's text argument.
            statement = "select * from GET_ABSORBERMATTE('" + id + "')";
            break;
          case FbProductClass.Flachkollektor:
            statement = "select * from GET_FLACHKOLLEKTOR('" + id + "')";
            break;
          case FbProductClass.Roehrenkollektor:
            statement = "select * from GET_ROEHRENKOLLEKTOR('" + id + "')";
            break;
          default:
            throw new ArgumentOutOfRangeException(nameof(bauart), bauart, null);
        }

        cmd.CommandText = statement;
        // Fill runs the selectable procedure and copies its result rows into tbl.
        ta.Fill(tbl);

        // --- Objekt initialisieren ---
        var kollektor = new FbKollektor();
        // Only the first row is used; if the procedure returns no row, Rows[0] throws
        // IndexOutOfRangeException.
        var row = tbl.Rows[0];
        kollektor.ReadBase(row);
        // Audit fields are read here rather than in ReadBase; with direct string casts, a null
        // CREATED_BY or UPDATED_BY throws.
        kollektor.CreatedAt = (DateTime)row["CREATED_AT"];
        kollektor.CreatedBy = (string)row["CREATED_BY"];
        kollektor.UpdatedAt = (DateTime)row["UPDATED_AT"];
        kollektor.UpdatedBy = (string)row["UPDATED_BY"];
        switch (bauart)
        {
          case FbProductClass.Absorbermatte:
            kollektor.IAM_Diffus = (double)row["IAM_DIFFUS"];
            kollektor.IAM_50 = (double)row["IAM_50"];
            break;
          case FbProductClass.Flachkollektor:
            kollektor.IAM_Diffus = (double)row["IAM_DIFFUS"];
            kollektor.IAM_50 = (double)row["IAM_50"];
            break;
          case FbProductClass.Roehrenkollektor:
            kollektor.IAM_Diffus = (double)row["IAM_DIFFUS"];
            kollektor.AnzahlRoehren = (int)row["ANZAHL_ROEHREN"];
            // Columns step by five: i = 0 reads IAML_0, i = 3 reads IAML_15 and i = 18 reads
            // IAML_90, which fills all COUNT_IAM slots of both arrays.
            for (int i = 0; i <= 18; i++)
            {
              kollektor.IAML[i] = (double)row["IAML_" + (i*5)];
              kollektor.IAMQ[i] = (double)row["IAMQ_" + (i*5)];
            }
            break;
        }

        // Set last, so an exception in any read above ends the method before a Complete object is
        // returned.
        kollektor.Complete = true;

        return kollektor;
      }
    }

    /// <summary>
    /// Writes this collector through the UPDATE_ procedure of its ProductClass. Each argument is a
    /// single-quoted text literal. Doubles are formatted F15 with the invariant culture, so 0.9
    /// goes out as '0.900000000000000' with a point on every system. The procedure's result set is
    /// read into tbl and dropped with it.
    /// </summary>
    public override void Update(Func<FbCommand> createCommand)
    {
      using (var cmd = createCommand())
      using (var tbl = new DataTable())
      using (var ta = new FbDataAdapter(cmd))
      {
        string statement;
        switch(ProductClass)
        {
          case FbProductClass.Flachkollektor:
            // SqlUpdateText ends with an opened quote, so the first class value follows inside it,
            // and the call is closed by "')".
            statement = "select * from UPDATE_FLACHKOLLEKTOR(" 
              + SqlUpdateText() + IAM_Diffus.ToString("F15", CultureInfo.InvariantCulture) + "', '" + IAM_50.ToString("F15", CultureInfo.InvariantCulture) + "')";
            break;
          case FbProductClass.Roehrenkollektor:
            // Argument order after the shared part is AnzahlRoehren, IAM_Diffus, the COUNT_IAM
            // IAML values, then the COUNT_IAM IAMQ values; IAM_50 is not sent for this class.
            statement = "select * from UPDATE_ROEHRENKOLLEKTOR(" 
              // ReSharper disable once SpecifyACultureInStringConversionExplicitly
              + SqlUpdateText() + AnzahlRoehren + "', '" + IAM_Diffus.ToString("F15", CultureInfo.InvariantCulture) + "', '";
            for (var i = 0; i < COUNT_IAM; i++)
            {
              statement = statement + IAML[i].ToString("F15", CultureInfo.InvariantCulture) + "', '";
            }
            // Only the first COUNT_IAM-1 IAMQ values are followed by a separator; the last one is
            // appended below with the closing "')" instead, so no empty argument follows it.
            for (var i= 0; i < COUNT_IAM-1; i++)
            {
              statement = statement + IAMQ[i].ToString("F15", CultureInfo.InvariantCulture) + "', '";
            }

            statement = statement + IAMQ.Last().ToString("F15", CultureInfo.InvariantCulture) + "')";
            break;
          case FbProductClass.Absorbermatte:
            statement = "select * from UPDATE_ABSORBERMATTE(" 
              + SqlUpdateText() + IAM_Diffus.ToString("F15", CultureInfo.InvariantCulture) + "', '" + IAM_50.ToString("F15", CultureInfo.InvariantCulture) + "')";
            break;
          default:
            // Any ProductClass other than the three collector classes throws before a command text
            // is set.
            throw new ArgumentOutOfRangeException();
        }
        cmd.CommandText = statement;
        ta.Fill(tbl);
      }
    }

    /// <summary>
    /// Builds the arguments shared by all three UPDATE_ procedures, in the order they expect: head,
    /// audit fields, dimensions, thermal values, both coefficient sets and the flags. Each value is
    /// wrapped as 'value', and the string ends with "', '" so the caller continues inside an opened
    /// literal. Booleans go out as 0 or 1 via Convert.ToInt32. Quotes in PictureFilename, UpdatedBy
    /// and CreatedBy are doubled, and a null there becomes ''. ID is upper-cased, while CompanyID
    /// keeps the default Guid text.
    /// </summary>
    private string SqlUpdateText()
    {
      return "'" + ID.ToString().ToUpper() + "', '" 
        + FbHelper.StringToSql(Name) + "', '" 
        + CompanyID.ToString() + "', '" 
        + PictureFilename?.Replace("'", "''") + "', '" 
        + Convert.ToInt32(Datasource) + "', '" 
        + FbHelper.DateTimeToSql(DateOfDatasource) + "', '" 
        + Convert.ToInt32(UserDefined) + "', '" 
        + Convert.ToInt32(Visible) + "', '" 
        + FbHelper.MultiLineTextToSql(Description) + "', '" 
        + FbHelper.DateTimeToSql(UpdatedAt) + "', '" 
        + UpdatedBy?.Replace("'", "''") + "', '" 
        + FbHelper.DateTimeToSql(CreatedAt) + "', '" 
        + CreatedBy?.Replace("'", "''") + "', '" 
        + Convert.ToInt32(BezugsflaechenartID) + "', '" 
        + Bezugsflaeche.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Bruttoflaeche.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Laenge.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Breite.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Hoehe.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Gewicht.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Kollektorvolumen.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + SpezWaermekapazitaet.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + (Stillstandstemperatur - PhysikHelper.KelvinNullGradCelsius).ToString("F15", CultureInfo.InvariantCulture) 
        + "', '" 
        + Wirkungsgrad.ToString("F15", CultureInfo.InvariantCulture) 
        + "', '" 
        + Wirkungsgrad_b.ToString("F15", CultureInfo.InvariantCulture) 
        + "', '" 
        + (Umschalttemperatur - PhysikHelper.KelvinNullGradCelsius).ToString("F15", CultureInfo.InvariantCulture) 
        + "', '" 
        + Convert.ToInt32(HatZweiKennlinien) + "', '" 
        + Koeff_a1.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Koeff_a2.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Koeff_a3.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Koeff_a4.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Koeff_b1.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Koeff_b2.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Koeff_b3.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Koeff_b4.ToString("F15", CultureInfo.InvariantCulture) + "', '" 
        + Convert.ToInt32(HatDrainback) + "', '" 
        + Convert.ToInt32(HatSolarKeymark) + "', '" 
        + Convert.ToInt32(HatTestreport) + "', '"
        + Convert.ToInt32(IstBezugAufKollektoreintritt) + "', '";
    }

    /// <summary>
    /// MemberwiseClone would share the array references, so both arrays are cloned and edits to the
    /// copy's IAM values leave this object unchanged.
    /// </summary>
    public override FbAbstractEntity Copy()
    {
      var kopie = (FbKollektor) MemberwiseClone();
      kopie.IAML = (double[]) IAML.Clone();
      kopie.IAMQ = (double[]) IAMQ.Clone();
      return kopie;
    }

    /// <summary>
    /// Compares only the collector's own data, not ID, Name or other inherited fields, so two
    /// products with different IDs but identical values are equal. The type test comes first, so
    /// null or another type gives false. Doubles are compared exactly with ==.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (!(obj is FbKollektor))
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      var collector = (FbKollektor) obj;
      return Bruttoflaeche == collector.Bruttoflaeche
             && Bezugsflaeche == collector.Bezugsflaeche
             && BezugsflaechenartID == collector.BezugsflaechenartID 
             && Laenge == collector.Laenge
             && Breite == collector.Breite 
             && Hoehe == collector.Hoehe 
             && Gewicht == collector.Gewicht
             && Kollektorvolumen == collector.Kollektorvolumen
             && Stillstandstemperatur == collector.Stillstandstemperatur 
             && SpezWaermekapazitaet == collector.SpezWaermekapazitaet
             && Wirkungsgrad == collector.Wirkungsgrad 
             && Wirkungsgrad_b == collector.Wirkungsgrad_b 
             && HatZweiKennlinien == collector.HatZweiKennlinien 
             && Umschalttemperatur == collector.Umschalttemperatur 
             && Koeff_a1 == collector.Koeff_a1 && Koeff_a2 == collector.Koeff_a2
             && Koeff_a3 == collector.Koeff_a3 && Koeff_a4 == collector.Koeff_a4
             && Koeff_b1 == collector.Koeff_b1 && Koeff_b2 == collector.Koeff_b2
             && Koeff_b3 == collector.Koeff_b3 && Koeff_b4 == collector.Koeff_b4
             && HatDrainback == collector.HatDrainback && HatSolarKeymark == collector.HatSolarKeymark
             && HatTestreport == collector.HatTestreport 
             && IstBezugAufKollektoreintritt == collector.IstBezugAufKollektoreintritt

             && IAM_Diffus == collector.IAM_Diffus
             && IAM_50 == collector.IAM_50 
             && AnzahlRoehren == collector.AnzahlRoehren
             && IAML.SequenceEqual(collector.IAML)
             && IAMQ.SequenceEqual(collector.IAMQ);
    }

    /// <summary>Serves as a hash function for a particular type.</summary>
    /// <returns>A hash code for the current <see cref="T:System.Object" />.</returns>
    public override int GetHashCode()
    {
      // Only the fields that Equals compares go into the hash; the IAM arrays, which Equals
      // compares by content, are left out.
      var hashCode = 1327106177;
      // Each step multiplies the running value by the same constant and adds one member's hash; in
      // an unchecked context the int arithmetic wraps, and moving these lines changes the result.
      hashCode = hashCode * -1521134295 + Bruttoflaeche.GetHashCode();
      hashCode = hashCode * -1521134295 + Bezugsflaeche.GetHashCode();
      hashCode = hashCode * -1521134295 + BezugsflaechenartID.GetHashCode();
      hashCode = hashCode * -1521134295 + Laenge.GetHashCode();
      hashCode = hashCode * -1521134295 + Breite.GetHashCode();
      hashCode = hashCode * -1521134295 + Hoehe.GetHashCode();
      hashCode = hashCode * -1521134295 + Gewicht.GetHashCode();
      hashCode = hashCode * -1521134295 + Kollektorvolumen.GetHashCode();
      hashCode = hashCode * -1521134295 + Stillstandstemperatur.GetHashCode();
      hashCode = hashCode * -1521134295 + SpezWaermekapazitaet.GetHashCode();
      hashCode = hashCode * -1521134295 + Wirkungsgrad.GetHashCode();
      hashCode = hashCode * -1521134295 + Wirkungsgrad_b.GetHashCode();
      hashCode = hashCode * -1521134295 + HatZweiKennlinien.GetHashCode();
      hashCode = hashCode * -1521134295 + Umschalttemperatur.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_a1.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_a2.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_a3.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_a4.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_b1.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_b2.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_b3.GetHashCode();
      hashCode = hashCode * -1521134295 + Koeff_b4.GetHashCode();
      hashCode = hashCode * -1521134295 + HatDrainback.GetHashCode();
      hashCode = hashCode * -1521134295 + HatSolarKeymark.GetHashCode();
      hashCode = hashCode * -1521134295 + HatTestreport.GetHashCode();
      hashCode = hashCode * -1521134295 + IstBezugAufKollektoreintritt.GetHashCode();

      hashCode = hashCode * -1521134295 + IAM_Diffus.GetHashCode();
      hashCode = hashCode * -1521134295 + IAM_50.GetHashCode();
      hashCode = hashCode * -1521134295 + AnzahlRoehren.GetHashCode();
      return hashCode;
    }
  }
}
