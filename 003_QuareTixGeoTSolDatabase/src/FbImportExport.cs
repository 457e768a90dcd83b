/*
 * Moves heat pump and solar collector records between the repository and a zip archive holding one
 * XML entry. Import extracts the archive into its own folder, reads the Database version and each
 * child of Products, upgrades older heat pump XML in place, builds a product by its tag name,
 * stores its company when new and then saves the product. Export fetches each requested product,
 * writes it under the tag and child names import reads, saves the XML beside the target and zips
 * it. Dates travel as text in a layout that a matching pair of helpers writes and parses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;

namespace QuareTix.GeoTSol.Database
{
  public partial class FbImportExport
  {
    /// <summary>
    /// Entry name of the XML inside the archive. Import looks for it in the extraction folder, and
    /// export stores its temporary file under this entry name.
    /// </summary>
    private const string COMP_FILENAME = "Components.xml";

    /// <summary>
    /// Every read and write of products and companies goes through this repository, which also
    /// supplies the version number stamped on exports.
    /// </summary>
    private readonly FbRepository _repository;

    public FbImportExport(FbRepository repository)
    {
      _repository = repository;
    }

    #region Import

    /// <summary>
    /// Returns true only when the archive extracts, the XML loads and every product element is
    /// converted and saved. Entries are extracted into the archive's own folder, so that folder
    /// must not already hold a file with an entry's name: ExtractToDirectory then throws and the
    /// method returns false. Products saved before a later element fails stay saved even though
    /// false is returned.
    /// </summary>
    public bool ImportFromTCOMP(string filename)
    {
      var folder = Path.GetDirectoryName(filename);

      // A failed extraction returns false; files that were already extracted stay in the folder.
      try
      {
        ZipFile.ExtractToDirectory(filename, folder);
      }
      catch (Exception)
      {
        return false;
      }

      var xmlComponentsFile = Path.Combine(folder, COMP_FILENAME);

      // An archive without this entry returns false before anything is stored, and the extracted
      // files stay on disk.
      if (!File.Exists(xmlComponentsFile))
      {
        return false;
      }

      try
      {
        var xmlDocument = new XmlDocument();
        xmlDocument.Load(xmlComponentsFile);

        // Archives without a Database element count as version 0, so both heat pump upgrade steps
        // run on them. A present element with a missing or non-numeric Version attribute throws,
        // and the catch below turns that into false.
        var databaseVersion = 0;
        var nodeDatabase = xmlDocument.DocumentElement.SelectSingleNode("Database");
        if (nodeDatabase != null)
        {
          databaseVersion = int.Parse(nodeDatabase.Attributes["Version"].Value);
        }

        // A missing Products element yields null here, so the loop throws and the import returns
        // false.
        var xmlProducts = xmlDocument.DocumentElement["Products"];
        // Each child element is one product, and its tag name picks the builder in ImportProduct.
        foreach (XmlNode xmlProduct in xmlProducts.ChildNodes)
        {
          // The product is built before its company is handled but saved only after
          // CheckAndInsertCompany, so the company record is in the repository by the time the
          // product is written.
          var product = ImportProduct(xmlProduct, databaseVersion);
          CheckAndInsertCompany(xmlProduct["Company"]);
          _repository.UpdateProduct(product, false);
        }
        return true;
      }
      catch (Exception E)
      {
        return false;
      }
      finally
      {
        // Runs on success and failure alike and removes only the extracted XML, so a later import
        // into the same folder does not collide with it. Other extracted entries are left in
        // place.
        File.Delete(xmlComponentsFile);
      }
    }

    /// <summary>
    /// Dispatches on the exact, case-sensitive element name. Any other name throws
    /// NotSupportedException, which ImportFromTCOMP catches, aborting the whole import. Only the
    /// heat pump builders receive databaseVersion, because only their XML is upgraded.
    /// </summary>
    public FbProduct ImportProduct(XmlNode xmlProduct, int databaseVersion)
    {
      if (xmlProduct.Name.Equals("Flachkollektor"))
      {
        return ImportFlachkollektor(xmlProduct);
      }
      else if (xmlProduct.Name.Equals("Absorbermatte"))
      {
        return ImportAbsorbermatte(xmlProduct);
      }
      else if (xmlProduct.Name.Equals("Roehrenkollektor"))
      {
        return ImportRoehrenkollektor(xmlProduct);
      }
      else if (xmlProduct.Name.Equals("LuftWasserWaermepumpe"))
      {
        return ImportLuftWasserWp(databaseVersion, xmlProduct);
      }
      else if (xmlProduct.Name.Equals("SoleWasserWaermepumpe"))
      {
        return ImportSoleWasserWp(databaseVersion, xmlProduct);
      }
      else if (xmlProduct.Name.Equals("WasserWasserWaermepumpe"))
      {
        return ImportWasserWasserWp(databaseVersion, xmlProduct);
      }
      else if (xmlProduct.Name.Equals("Kessel"))
      {
        return ImportKessel(xmlProduct);
      }

      throw new NotSupportedException();
    }

    /// <summary>
    /// Upgrades older XML in place before reading it. A version 5 file gets both the version 6 and
    /// version 7 additions, a version 6 file only the version 7 ones, and version 7 or later is
    /// read as is. The steps must run in this order and before ImportWpData, which reads several of
    /// the elements they add.
    /// </summary>
    private FbProduct ImportLuftWasserWp(int databaseVersion, XmlNode xmlProduct)
    {
      if (databaseVersion < 6)
      {
        ConvertWaermepumpeToDatabaseVersion6(xmlProduct);
      }
      if (databaseVersion < 7)
      {
        ConvertWaermepumpeToDatabaseVersion7(xmlProduct);
      }

      // All three heat pump kinds share FbWaermepumpe. They differ only in this class value and in
      // one extra pump or fan power field.
      var luftWp = new FbWaermepumpe { ProductClass = FbProductClass.LuftWasserWaermepumpe };

      // ImportProductData must come first because it sets the ID. ImportWpData copies that ID into
      // each test point and limit as WaermepumpeID.
      ImportProductData(xmlProduct, luftWp);
      ImportWpData(xmlProduct, luftWp);

      luftWp.VentilatorElLeistung = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["VentilatorElLeistung"]);

      return luftWp;
    }

    /// <summary>
    /// Same sequence as the air source builder; only the product class and the extra
    /// SolePumpeElLeistung reading differ.
    /// </summary>
    private FbProduct ImportSoleWasserWp(int databaseVersion, XmlNode xmlProduct)
    {
      if (databaseVersion < 6)
      {
        ConvertWaermepumpeToDatabaseVersion6(xmlProduct);
      }
      if (databaseVersion < 7)
      {
        ConvertWaermepumpeToDatabaseVersion7(xmlProduct);
      }

      var soleWp = new FbWaermepumpe { ProductClass = FbProductClass.SoleWasserWaermepumpe };

      ImportProductData(xmlProduct, soleWp);
      ImportWpData(xmlProduct, soleWp);

      // The element is spelled SolePumpe with a capital P, matching what ExportSoleWasserWp
      // writes, while the property is spelled Solepumpe.
      soleWp.SolepumpeElLeistung = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["SolePumpeElLeistung"]);

      return soleWp;
    }

    /// <summary>
    /// Same sequence as the other heat pump builders, with GrundwasserPumpeElLeistung as the extra
    /// field.
    /// </summary>
    private FbProduct ImportWasserWasserWp(int databaseVersion, XmlNode xmlProduct)
    {
      if (databaseVersion < 6)
      {
        ConvertWaermepumpeToDatabaseVersion6(xmlProduct);
      }
      if (databaseVersion < 7)
      {
        ConvertWaermepumpeToDatabaseVersion7(xmlProduct);
      }

      var wasserWp = new FbWaermepumpe { ProductClass = FbProductClass.WasserWasserWaermepumpe };

      ImportProductData(xmlProduct, wasserWp);
      ImportWpData(xmlProduct, wasserWp);

      wasserWp.GrundwasserpumpeElLeistung = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["GrundwasserPumpeElLeistung"]);

      return wasserWp;
    }

    /// <summary>
    /// Gives each test point under Pruefpunkte a minimum, maximum and nominal operating point,
    /// derived from its single ElLeistung and Heizleistung values. For example, ElLeistung 3 and
    /// Heizleistung 10 yield P_Antrieb_min about 3.7, P_Heizen_min 3 and Auslastung_min 0.3, while
    /// max and nominal both take 3, 10 and 1.0. A missing Pruefpunkte element makes the loop throw.
    /// </summary>
    private void ConvertWaermepumpeToDatabaseVersion7(XmlNode xmlProduct)
    {
      foreach (XmlNode node in xmlProduct.SelectSingleNode("Pruefpunkte").ChildNodes)
      {
        double elLeistung = QuareTix.Common.XmlHelper.ReadDouble(node, "ElLeistung");
        double heizleistung = QuareTix.Common.XmlHelper.ReadDouble(node, "Heizleistung");

        QuareTix.Common.XmlHelper.AddDouble(node, "P_Antrieb_min", 1.2333333333333334E0 * elLeistung);
        QuareTix.Common.XmlHelper.AddDouble(node, "P_Heizen_min", 0.3E0 * heizleistung);
        QuareTix.Common.XmlHelper.AddDouble(node, "Auslastung_min", 0.3E0);

        QuareTix.Common.XmlHelper.AddDouble(node, "P_Antrieb_max", elLeistung);
        QuareTix.Common.XmlHelper.AddDouble(node, "P_Heizen_max", heizleistung);
        QuareTix.Common.XmlHelper.AddDouble(node, "Auslastung_max", 1.0E0);

        QuareTix.Common.XmlHelper.AddDouble(node, "P_Antrieb_nenn", elLeistung);
        QuareTix.Common.XmlHelper.AddDouble(node, "P_Heizen_nenn", heizleistung);
        QuareTix.Common.XmlHelper.AddDouble(node, "Auslastung_nenn", 1.0E0);
      }
    }

    /// <summary>
    /// Adds the product-level elements that version 6 files carry, filled with fixed defaults:
    /// empty refrigerant, not Keymark certified, power supply 0 and a modulation range of 0.15 to
    /// 1.1. Of these, ImportWpData reads only Kaeltemittel and Stromversorgung.
    /// </summary>
    private void ConvertWaermepumpeToDatabaseVersion6(XmlNode xmlProduct)
    {
      QuareTix.Common.XmlHelper.AddString(xmlProduct, "Kaeltemittel", string.Empty);
      QuareTix.Common.XmlHelper.AddString(xmlProduct, "IstKeymarkZertifiziert", "0");
      QuareTix.Common.XmlHelper.AddInteger(xmlProduct, "Stromversorgung", 0);
      QuareTix.Common.XmlHelper.AddDouble(xmlProduct, "ModulationMin", 0.15E0);
      QuareTix.Common.XmlHelper.AddDouble(xmlProduct, "ModulationMax", 1.1E0);
    }

    /// <summary>
    /// Fills the heat pump fields: source and sink volume flows, heater rod power, power supply and
    /// refrigerant. It then adds one FbPruefpunkt per child of Pruefpunkte and one FbEinsatzgrenze
    /// per child of Einsatzgrenzen. Enum fields are cast straight from the stored integers, so a
    /// number outside the enum becomes an undefined enum value rather than an error.
    /// </summary>
    private void ImportWpData(XmlNode xmlProduct, FbWaermepumpe wp)
    {
      wp.VpQuelleMax = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["VolumenstromMaxQuelle"]);
      wp.VpQuelleMin = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["VolumenstromMinQuelle"]);
      wp.VpQuelleNenn = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["VolumenstromNennQuelle"]);

      wp.VpSenkeMax = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["VolumenstromMaxSenke"]);
      wp.VpSenkeMin = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["VolumenstromMinSenke"]);
      wp.VpSenkeNenn = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["VolumenstromNennSenke"]);

      wp.HeizstabElLeistung = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["ElZusatzHeizer"]);

      wp.Stromversorgung = (FbStromversorgung)QuareTix.Common.XmlHelper.ReadInteger(xmlProduct["Stromversorgung"]);
      wp.Kaeltemittel = QuareTix.Common.XmlHelper.ReadString(xmlProduct["Kaeltemittel"]);

      // Children are read by element name, so their order inside a test point does not matter. The
      // Name element that ExportWpData writes is ignored here. A missing Pruefpunkte element makes
      // SelectSingleNode return null and the loop throw.
      foreach (XmlNode xmlPruefpunkt in xmlProduct.SelectSingleNode("Pruefpunkte").ChildNodes)
      {
        // Temperatures are stored as doubles in the XML but kept as whole degrees. Convert.ToInt32
        // rounds to the nearest integer with halves going to even, so 7.5 becomes 8 and 6.5
        // becomes 6.
        wp.Pruefpunkte.Add(new FbPruefpunkt
        {
          Min = new WpLeistungspunkt
          {
            P_Antrieb = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["P_Antrieb_min"]),
            P_Heizen = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["P_Heizen_min"]),
            Auslastung = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["Auslastung_min"])
          },
          Max = new WpLeistungspunkt
          {
            P_Antrieb = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["P_Antrieb_max"]),
            P_Heizen = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["P_Heizen_max"]),
            Auslastung = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["Auslastung_max"])
          },
          Nenn = new WpLeistungspunkt
          {
            P_Antrieb = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["P_Antrieb_nenn"]),
            P_Heizen = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["P_Heizen_nenn"]),
            Auslastung = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["Auslastung_nenn"])
          },

          Idx = QuareTix.Common.XmlHelper.ReadInteger(xmlPruefpunkt["Idx"]),
          T_InQuelleCelsius = Convert.ToInt32(QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["TInQuelle"])),
          T_OutSenkeCelsius = Convert.ToInt32(QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["TOutSenke"])),
          WaermepumpeID = wp.ID,
          HeizleistungOrigin = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["HeizleistungOrigin"]),
          AntriebsleistungOrigin = QuareTix.Common.XmlHelper.ReadDouble(xmlPruefpunkt["AntriebsleistungOrigin"]),
          KlimaKategorie = (FbKlimaKategorie)QuareTix.Common.XmlHelper.ReadInteger(xmlPruefpunkt["KlimaKategorie"]),
          TemperaturKategorie = (FbTemperaturKategorie)QuareTix.Common.XmlHelper.ReadInteger(xmlPruefpunkt["TemperaturKategorie"]),
          Typ = (FbPruefpunktTyp)QuareTix.Common.XmlHelper.ReadInteger(xmlPruefpunkt["Typ"]),
        }
        );
      }

      // Unlike the loop above, this enumerates the Einsatzgrenzen node itself, which yields its
      // child nodes. If the element is missing, SelectSingleNode returns null and the loop throws.
      foreach (XmlNode xmlEinsatzgrenze in xmlProduct.SelectSingleNode("Einsatzgrenzen"))
      {
        // TGrenzQuelle and TGrenzSenke map onto the same inlet and outlet temperature fields that
        // test points use, with the same rounding.
        wp.Einsatzgrenzen.Add(new FbEinsatzgrenze
        {
          Idx = QuareTix.Common.XmlHelper.ReadInteger(xmlEinsatzgrenze["Idx"]),
          T_InQuelleCelsius = Convert.ToInt32(QuareTix.Common.XmlHelper.ReadDouble(xmlEinsatzgrenze["TGrenzQuelle"])),
          T_OutSenkeCelsius = Convert.ToInt32(QuareTix.Common.XmlHelper.ReadDouble(xmlEinsatzgrenze["TGrenzSenke"])),
          WaermepumpeID = wp.ID,
        }
        );
      }
    }

    /// <summary>
    /// Reads the fields shared by flat, mat and tube collectors; each caller adds its type-specific
    /// incidence angle values afterwards. Flags go through ReadBool, which export feeds with
    /// lowercase true and false. Bezugsflaechenart is a nested element whose ID child holds the
    /// number.
    /// </summary>
    private void ImportKollektorData(XmlNode xmlProduct, FbKollektor product)
    {
      product.HatSolarKeymark = QuareTix.Common.XmlHelper.ReadBool(xmlProduct["SolarKeymark"]);
      product.HatTestreport = QuareTix.Common.XmlHelper.ReadBool(xmlProduct["TestReport"]);
      product.IstBezugAufKollektoreintritt = QuareTix.Common.XmlHelper.ReadBool(xmlProduct["SRCC"]);
      product.Bruttoflaeche = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Bruttoflaeche"]);
      product.Bezugsflaeche = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Bezugsflaeche"]);
      product.BezugsflaechenartID = QuareTix.Common.XmlHelper.ReadInteger(xmlProduct["Bezugsflaechenart"]["ID"]);
      product.Laenge = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Laenge"]);
      product.Breite = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Breite"]);
      product.Hoehe = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Hoehe"]);
      product.Gewicht = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Gewicht"]);
      product.Kollektorvolumen = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Kollektorvolumen"]);
      product.SpezWaermekapazitaet = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["SpezWaermekapazitaet"]);
      product.HatZweiKennlinien = QuareTix.Common.XmlHelper.ReadBool(xmlProduct["ZweiKollektorkennlinien"]);
      product.Umschalttemperatur = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Umschalttemp"]);
      product.Wirkungsgrad = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Eta"]);
      product.Koeff_a1 = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Verlustkoeff"]);
      product.Koeff_a2 = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["QuadVerlustkoeff"]);
      product.Wirkungsgrad_b = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Eta_b"]);
      product.Koeff_b1 = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Verlustkoeff_b"]);
      product.Koeff_b2 = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["QuadVerlustkoeff_b"]);
      product.HatDrainback = QuareTix.Common.XmlHelper.ReadBool(xmlProduct["Drainback"]);
      product.IAM_Diffus = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["IamDiffus"]);
      product.Stillstandstemperatur = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Stillstandstemperatur"]);
    }

    private FbProduct ImportFlachkollektor(XmlNode xmlProduct)
    {
      var kollektor = new FbKollektor { ProductClass = FbProductClass.Flachkollektor };

      ImportProductData(xmlProduct, kollektor);
      ImportKollektorData(xmlProduct, kollektor);

      // The flat collector reads Iam50grad with a lowercase g, while the mat builder reads
      // Iam50Grad. Each matches the spelling its own exporter writes, since element lookup is
      // case-sensitive.
      kollektor.IAM_50 = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Iam50grad"]);

      return kollektor;
    }

    private FbProduct ImportAbsorbermatte(XmlNode xmlProduct)
    {
      var kollektor = new FbKollektor { ProductClass = FbProductClass.Absorbermatte };

      ImportProductData(xmlProduct, kollektor);
      ImportKollektorData(xmlProduct, kollektor);

      // Capital G here, matching ExportAbsorbermatte; the lowercase Iam50grad spelling would read
      // as missing.
      kollektor.IAM_50 = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Iam50Grad"]);

      return kollektor;
    }

    /// <summary>
    /// Tube collectors carry no single 50 degree value. They read the tube count and two tables of
    /// 19 values each instead.
    /// </summary>
    private FbProduct ImportRoehrenkollektor(XmlNode xmlProduct)
    {
      var kollektor = new FbKollektor { ProductClass = FbProductClass.Roehrenkollektor };

      ImportProductData(xmlProduct, kollektor);
      ImportKollektorData(xmlProduct, kollektor);

      // Math.Round with no mode rounds halves to even, so 12.5 tubes become 12 and 13.5 become 14.
      kollektor.AnzahlRoehren = Math.Round(QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["AnzahlRoehren"]));

      // Reads elements Iaml0 to Iaml18 and Iamq0 to Iamq18. The inclusive bound means IAML and
      // IAMQ must hold at least 19 entries, or the index throws.
      for (var i = 0; i <= 18; i++)
      {
        kollektor.IAML[i] = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Iaml" + i]);
        kollektor.IAMQ[i] = QuareTix.Common.XmlHelper.ReadDouble(xmlProduct["Iamq" + i]);
      }

      return kollektor;
    }

    /// <summary>
    /// Parses text of the form year-month-dayThours:minutes:seconds, the layout
    /// DecodeTSqlFromDateTime writes, by splitting at the T, then at the two hyphens and the two
    /// colons. A missing node or empty text gives DateTime.MinValue. Text without a T makes
    /// Substring get length -1 and throw. Fractional seconds or a zone suffix leave a non-integer
    /// last piece, and Convert.ToInt32 then throws FormatException.
    /// </summary>
    public DateTime EncodeDateTimeFromTSql(XmlNode node)
    {
      if (node == null)
      {
        return DateTime.MinValue;
      }

      if (node.InnerText == "")
      {
        return DateTime.MinValue;
      }

      var strDate = node.InnerText;
      var pos = strDate.IndexOf('T');
      var strYMD = strDate.Substring(0, pos);
      var pos1 = strYMD.IndexOf('-');
      var pos2 = strYMD.IndexOf('-', pos1 + 1);
      var dateYear = Convert.ToInt32(strYMD.Substring(0, pos1));
      var dateMonth = Convert.ToInt32(strYMD.Substring(pos1 + 1, pos2 - pos1 - 1));
      var dateDay = Convert.ToInt32(strYMD.Substring(pos2 + 1));

      var strTime = strDate.Substring(pos + 1);
      pos1 = strTime.IndexOf(':');
      pos2 = strTime.IndexOf(':', pos1 + 1);
      var timeHour = Convert.ToInt32(strTime.Substring(0, pos1));
      var timeMinute = Convert.ToInt32(strTime.Substring(pos1 + 1, pos2 - pos1 - 1));
      var timeSecond = Convert.ToInt32(strTime.Substring(pos2 + 1));

      return new DateTime(dateYear, dateMonth, dateDay, timeHour, timeMinute, timeSecond);
    }

    /// <summary>
    /// Writes the layout that EncodeDateTimeFromTSql parses, using the invariant culture so digits
    /// and separators do not depend on the machine's locale. Fractions of a second are dropped, so
    /// a round trip keeps the time only to the whole second. DateTime.MinValue round-trips to
    /// itself.
    /// </summary>
    public string DecodeTSqlFromDateTime(DateTime date)
    {
      return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "T" + date.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Sets the fields every product class shares and must run before any reader that needs the
    /// product ID. The ID and Company/ID texts must be valid GUID strings, or the Guid constructor
    /// throws. Each imported product is flagged user-defined whatever the file says, and a missing
    /// Visible element counts as visible. Both timestamps take the file's UpdatedAt, and both
    /// author fields read import.
    /// </summary>
    private void ImportProductData(XmlNode xmlProduct, FbProduct product)
    {
      product.ID = new Guid(QuareTix.Common.XmlHelper.ReadString(xmlProduct["ID"]));
      product.Name = QuareTix.Common.XmlHelper.ReadString(xmlProduct["Name"]);
      product.UserDefined = true;
      product.Visible = xmlProduct["Visible"] == null || QuareTix.Common.XmlHelper.ReadBool(xmlProduct["Visible"]);
      product.PictureFilename = QuareTix.Common.XmlHelper.ReadString(xmlProduct["PictureFilename"]);

      product.UpdatedAt = EncodeDateTimeFromTSql(xmlProduct["UpdatedAt"]);
      product.UpdatedBy = "import";
      product.CreatedAt = product.UpdatedAt;
      product.CreatedBy = "import";

      product.CompanyID = new Guid(xmlProduct["Company"]["ID"].InnerText);
    }

    /// <summary>
    /// Builds the company from a Company element in the form ExportProductData writes. UserDefined
    /// is true only for the exact lowercase text true, which GetBoolAsString produces; True or 1
    /// read as false. CreatedAt also comes from UpdatedAt because there is no separate creation
    /// element. A missing ID, Name or Userdefined child throws NullReferenceException.
    /// </summary>
    public FbCompany ImportCompany(XmlNode node)
    {
      return new FbCompany
      {
        ID = new Guid(node["ID"].InnerText),
        Name = node["Name"].InnerText,
        UserDefined = node["Userdefined"].InnerText == "true",
        UpdatedAt = EncodeDateTimeFromTSql(node["UpdatedAt"]),
        UpdatedBy = "import",
        CreatedAt = EncodeDateTimeFromTSql(node["UpdatedAt"]),
        CreatedBy = "import"
      };
    }

    /// <summary>
    /// Stores the company only when its ID is unknown. An existing company keeps its stored data
    /// even if the file carries a different name or flag.
    /// </summary>
    private void CheckAndInsertCompany(XmlNode node)
    {
      if (_repository.CompanyExists(new Guid(node["ID"].InnerText)))
      {
        return;
      }

      _repository.UpdateCompany(ImportCompany(node));
    }
    #endregion

    #region Export

    /// <summary>
    /// Builds the whole XML in memory and writes nothing to disk until every product has converted.
    /// An unknown ID or a product class without an exporter returns false before the target is
    /// touched. After that, the XML is saved beside the target, the target is replaced by a new
    /// archive holding it as COMP_FILENAME, and the temporary XML is deleted. Failures in this disk
    /// phase are not caught and reach the caller.
    /// </summary>
    public bool ExportToTCOMP(IEnumerable<Guid> productIDs, string filename)
    {
      var xmlDocument = new XmlDocument();
      var xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", null, null);
      xmlDocument.AppendChild(xmlDocument.CreateElement("Components"));
      // The declaration is inserted after the root is appended, and InsertBefore places it ahead
      // of the root, so it ends up as the document's first node.
      xmlDocument.InsertBefore(xmlDeclaration, xmlDocument.DocumentElement);

      var nodeDatabase = xmlDocument.DocumentElement.AppendChild(xmlDocument.CreateElement("Database"));
      var databaseVersionAtt = xmlDocument.CreateAttribute("Version");
      // The current repository version is recorded so that import can tell whether heat pump
      // entries need the version 6 and version 7 upgrade steps.
      databaseVersionAtt.InnerText = _repository.GetDatabaseVersion().ToString();
      nodeDatabase.Attributes.Append(databaseVersionAtt);

      var xmlProducts = xmlDocument.DocumentElement.AppendChild(xmlDocument.CreateElement("Products"));

      foreach (var id in productIDs)
      {
        // Loaded as the base type only to learn its class. Each exporter fetches the record again
        // as the concrete type it needs.
        var product = _repository.GetProduct<FbProduct>(id);
        if (product == null)
        {
          return false;
        }
        try
        {
          // Classes not listed fall through to default. The exception it throws is caught below,
          // and the export returns false.
          switch (product.ProductClass)
          {
            case FbProductClass.Flachkollektor:
              ExportFlachkollektor(xmlProducts, id);
              break;
            case FbProductClass.Roehrenkollektor:
              ExportRoehrenkollektor(xmlProducts, id);
              break;
            case FbProductClass.Absorbermatte:
              ExportAbsorbermatte(xmlProducts, id);
              break;
            case FbProductClass.SoleWasserWaermepumpe:
              ExportSoleWasserWp(xmlProducts, id);
              break;
            case FbProductClass.WasserWasserWaermepumpe:
              ExportWasserWasserWp(xmlProducts, id);
              break;
            case FbProductClass.LuftWasserWaermepumpe:
              ExportLuftWasserWp(xmlProducts, id);
              break;
            default:
              throw new NotImplementedException($"Export nicht implementiert ({product.ProductClass})");
          }
        }
        catch (Exception E)
        {
          return false;
        }
      }

      // The temporary XML goes in the same folder as the target. An existing file with this name
      // there is overwritten and later deleted.
      var xmlComponentsFile = Path.Combine(Path.GetDirectoryName(filename), "Components.xml");
      // Tab indentation affects only layout, because import reads elements by name.
      var xmlWriterSettings = new XmlWriterSettings
      {
        IndentChars = "\t",
        Indent = true,
        OmitXmlDeclaration = false
      };
      using (var xmlWriter = XmlWriter.Create(xmlComponentsFile, xmlWriterSettings))
      {
        xmlDocument.Save(xmlWriter);
      }

      // Removes any earlier archive at the target path, because ZipArchiveMode.Create needs a file
      // that does not exist yet. File.Delete raises no error when the file is absent.
      File.Delete(filename);
      using (var zipArchive = ZipFile.Open(filename, ZipArchiveMode.Create))
      {
        // The archive holds this single entry, which is exactly what ImportFromTCOMP looks for
        // after extraction.
        zipArchive.CreateEntryFromFile(xmlComponentsFile, COMP_FILENAME);
      }

      File.Delete(xmlComponentsFile);

      return true;
    }

    /// <summary>
    /// Writes the heat pump part using the element names ImportWpData reads, so both methods must
    /// change together. Doubles use G12 with the invariant culture, which gives twelve significant
    /// digits and a dot separator. For example, 1.2333333333333334 is written as 1.23333333333 and
    /// comes back slightly changed.
    /// </summary>
    private void ExportWpData(FbWaermepumpe product, XmlNode xmlProduct)
    {
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("VolumenstromMaxQuelle")).InnerText = product.VpQuelleMax.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("VolumenstromMinQuelle")).InnerText = product.VpQuelleMin.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("VolumenstromNennQuelle")).InnerText = product.VpQuelleNenn.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("VolumenstromMaxSenke")).InnerText = product.VpSenkeMax.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("VolumenstromMinSenke")).InnerText = product.VpSenkeMin.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("VolumenstromNennSenke")).InnerText = product.VpSenkeNenn.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("ElZusatzHeizer")).InnerText = product.HeizstabElLeistung.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Kaeltemittel")).InnerText = product.Kaeltemittel;
      // Enums are written as their integer values, which ImportWpData casts back.
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Stromversorgung")).InnerText = ((int)product.Stromversorgung).ToString();

      // Each test point is written with its minimum, maximum and nominal values, so files from
      // this exporter already carry the elements the version 7 upgrade would otherwise add.
      var xmlPruefpunkte = xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Pruefpunkte"));
      foreach (var pruefpunkt in product.Pruefpunkte)
      {
        var xmlPruefpunkt = xmlPruefpunkte.AppendChild(xmlProduct.OwnerDocument.CreateElement("Pruefpunkt"));

        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("P_Antrieb_min")).InnerText = pruefpunkt.Min.P_Antrieb.ToString("G12", CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("P_Heizen_min")).InnerText = pruefpunkt.Min.P_Heizen.ToString("G12", CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("Auslastung_min")).InnerText = pruefpunkt.Min.Auslastung.ToString("G12", CultureInfo.InvariantCulture);

        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("P_Antrieb_max")).InnerText = pruefpunkt.Max.P_Antrieb.ToString("G12", CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("P_Heizen_max")).InnerText = pruefpunkt.Max.P_Heizen.ToString("G12", CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("Auslastung_max")).InnerText = pruefpunkt.Max.Auslastung.ToString("G12", CultureInfo.InvariantCulture);

        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("P_Antrieb_nenn")).InnerText = pruefpunkt.Nenn.P_Antrieb.ToString("G12", CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("P_Heizen_nenn")).InnerText = pruefpunkt.Nenn.P_Heizen.ToString("G12", CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("Auslastung_nenn")).InnerText = pruefpunkt.Nenn.Auslastung.ToString("G12", CultureInfo.InvariantCulture);

        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("Idx")).InnerText = pruefpunkt.Idx.ToString();
        // An empty Name element is written for each test point, but the importer never reads it.
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("Name")).InnerText = string.Empty;
        // Temperatures are integers here. They are read back through ReadDouble and rounding,
        // which leaves whole numbers unchanged.
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("TInQuelle")).InnerText = pruefpunkt.T_InQuelleCelsius.ToString(CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("TOutSenke")).InnerText = pruefpunkt.T_OutSenkeCelsius.ToString(CultureInfo.InvariantCulture);

        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("KlimaKategorie")).InnerText = ((int)pruefpunkt.KlimaKategorie).ToString();
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("TemperaturKategorie")).InnerText = ((int)pruefpunkt.TemperaturKategorie).ToString();
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("Typ")).InnerText = ((int)pruefpunkt.Typ).ToString();
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("HeizleistungOrigin")).InnerText = pruefpunkt.HeizleistungOrigin.ToString("G12", CultureInfo.InvariantCulture);
        xmlPruefpunkt.AppendChild(xmlProduct.OwnerDocument.CreateElement("AntriebsleistungOrigin")).InnerText = pruefpunkt.AntriebsleistungOrigin.ToString("G12", CultureInfo.InvariantCulture);
      }

      // Limits go under Einsatzgrenzen as Einsatzgrenze elements with TGrenzQuelle and
      // TGrenzSenke, the names the import loop reads.
      var xmlEinsatzgrenzen = xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Einsatzgrenzen"));
      foreach (var einsatzgrenze in product.Einsatzgrenzen)
      {
        var xmlEinsatzgrenze = xmlEinsatzgrenzen.AppendChild(xmlProduct.OwnerDocument.CreateElement("Einsatzgrenze"));
        xmlEinsatzgrenze.AppendChild(xmlProduct.OwnerDocument.CreateElement("Idx")).InnerText = einsatzgrenze.Idx.ToString();
        xmlEinsatzgrenze.AppendChild(xmlProduct.OwnerDocument.CreateElement("Name")).InnerText = string.Empty;
        xmlEinsatzgrenze.AppendChild(xmlProduct.OwnerDocument.CreateElement("TGrenzQuelle")).InnerText = einsatzgrenze.T_InQuelleCelsius.ToString(CultureInfo.InvariantCulture);
        xmlEinsatzgrenze.AppendChild(xmlProduct.OwnerDocument.CreateElement("TGrenzSenke")).InnerText = einsatzgrenze.T_OutSenkeCelsius.ToString(CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// Appends an element named after the class, as ImportProduct expects, then writes the shared
    /// fields, the heat pump fields and the class-specific field in turn. The record is reloaded as
    /// FbWaermepumpe so the heat pump fields are reachable.
    /// </summary>
    private void ExportSoleWasserWp(XmlNode xmlProducts, Guid id)
    {
      var xmlProduct = xmlProducts.AppendChild(xmlProducts.OwnerDocument.CreateElement("SoleWasserWaermepumpe"));

      var product = _repository.GetProduct<FbWaermepumpe>(id);

      ExportProductData(product, xmlProduct);
      ExportWpData(product, xmlProduct);

      // SolePumpe with a capital P, the spelling ImportSoleWasserWp reads.
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SolePumpeElLeistung")).InnerText = product.SolepumpeElLeistung.ToString("G12", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Same steps as the brine exporter, ending with GrundwasserPumpeElLeistung as
    /// ImportWasserWasserWp expects.
    /// </summary>
    private void ExportWasserWasserWp(XmlNode xmlProducts, Guid id)
    {
      var xmlProduct = xmlProducts.AppendChild(xmlProducts.OwnerDocument.CreateElement("WasserWasserWaermepumpe"));

      var product = _repository.GetProduct<FbWaermepumpe>(id);

      ExportProductData(product, xmlProduct);
      ExportWpData(product, xmlProduct);

      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("GrundwasserPumpeElLeistung")).InnerText = product.GrundwasserpumpeElLeistung.ToString("G12", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Same steps as the brine exporter, ending with VentilatorElLeistung as ImportLuftWasserWp
    /// expects.
    /// </summary>
    private void ExportLuftWasserWp(XmlNode xmlProducts, Guid id)
    {
      var xmlProduct = xmlProducts.AppendChild(xmlProducts.OwnerDocument.CreateElement("LuftWasserWaermepumpe"));

      var product = _repository.GetProduct<FbWaermepumpe>(id);

      ExportProductData(product, xmlProduct);
      ExportWpData(product, xmlProduct);

      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("VentilatorElLeistung")).InnerText = product.VentilatorElLeistung.ToString("G12", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the collector fields one by one, using the element names ImportKollektorData reads.
    /// No 50 degree element is written, since ImportRoehrenkollektor reads the tube count and the
    /// two 19-entry tables instead.
    /// </summary>
    private void ExportRoehrenkollektor(XmlNode xmlProducts, Guid id)
    {
      var xmlProduct = xmlProducts.AppendChild(xmlProducts.OwnerDocument.CreateElement("Roehrenkollektor"));

      var product = _repository.GetProduct<FbKollektor>(id);

      ExportProductData(product, xmlProduct);

      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SolarKeymark")).InnerText = GetBoolAsString(product.HatSolarKeymark);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("TestReport")).InnerText = GetBoolAsString(product.HatTestreport);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SRCC")).InnerText = GetBoolAsString(product.IstBezugAufKollektoreintritt);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bruttoflaeche")).InnerText = product.Bruttoflaeche.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bezugsflaeche")).InnerText = product.Bezugsflaeche.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bezugsflaechenart")).AppendChild(xmlProduct.OwnerDocument.CreateElement("ID")).InnerText = product.BezugsflaechenartID.ToString();
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Laenge")).InnerText = product.Laenge.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Breite")).InnerText = product.Breite.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Hoehe")).InnerText = product.Hoehe.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Gewicht")).InnerText = product.Gewicht.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Kollektorvolumen")).InnerText = product.Kollektorvolumen.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SpezWaermekapazitaet")).InnerText = product.SpezWaermekapazitaet.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("ZweiKollektorkennlinien")).InnerText = GetBoolAsString(product.HatZweiKennlinien);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Umschalttemp")).InnerText = product.Umschalttemperatur.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Eta")).InnerText = product.Wirkungsgrad.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Verlustkoeff")).InnerText = product.Koeff_a1.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("QuadVerlustkoeff")).InnerText = product.Koeff_a2.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Eta_b")).InnerText = product.Wirkungsgrad_b.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Verlustkoeff_b")).InnerText = product.Koeff_b1.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("QuadVerlustkoeff_b")).InnerText = product.Koeff_b2.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Drainback")).InnerText = GetBoolAsString(product.HatDrainback);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("IamDiffus")).InnerText = product.IAM_Diffus.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Stillstandstemperatur")).InnerText = product.Stillstandstemperatur.ToString("G12", CultureInfo.InvariantCulture);

      // The tube count is written as a double and is rounded again on import.
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("AnzahlRoehren")).InnerText = product.AnzahlRoehren.ToString("G12", CultureInfo.InvariantCulture);
      // Writes Iaml0 to Iaml18 and Iamq0 to Iamq18, the same 19 names per table the importer
      // reads.
      for (var i = 0; i <= 18; i++)
      {
        xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Iaml" + i.ToString())).InnerText = product.IAML[i].ToString("G12", CultureInfo.InvariantCulture);
        xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Iamq" + i.ToString())).InnerText = product.IAMQ[i].ToString("G12", CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// Same collector fields as the tube exporter, plus Iam50Grad with a capital G, the spelling
    /// ImportAbsorbermatte reads.
    /// </summary>
    private void ExportAbsorbermatte(XmlNode xmlProducts, Guid id)
    {
      var xmlProduct = xmlProducts.AppendChild(xmlProducts.OwnerDocument.CreateElement("Absorbermatte"));

      var product = _repository.GetProduct<FbKollektor>(id);

      ExportProductData(product, xmlProduct);

      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SolarKeymark")).InnerText = GetBoolAsString(product.HatSolarKeymark);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("TestReport")).InnerText = GetBoolAsString(product.HatTestreport);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SRCC")).InnerText = GetBoolAsString(product.IstBezugAufKollektoreintritt);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bruttoflaeche")).InnerText = product.Bruttoflaeche.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bezugsflaeche")).InnerText = product.Bezugsflaeche.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bezugsflaechenart")).AppendChild(xmlProduct.OwnerDocument.CreateElement("ID")).InnerText = product.BezugsflaechenartID.ToString();
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Laenge")).InnerText = product.Laenge.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Breite")).InnerText = product.Breite.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Hoehe")).InnerText = product.Hoehe.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Gewicht")).InnerText = product.Gewicht.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Kollektorvolumen")).InnerText = product.Kollektorvolumen.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SpezWaermekapazitaet")).InnerText = product.SpezWaermekapazitaet.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("ZweiKollektorkennlinien")).InnerText = GetBoolAsString(product.HatZweiKennlinien);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Umschalttemp")).InnerText = product.Umschalttemperatur.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Eta")).InnerText = product.Wirkungsgrad.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Verlustkoeff")).InnerText = product.Koeff_a1.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("QuadVerlustkoeff")).InnerText = product.Koeff_a2.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Eta_b")).InnerText = product.Wirkungsgrad_b.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Verlustkoeff_b")).InnerText = product.Koeff_b1.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("QuadVerlustkoeff_b")).InnerText = product.Koeff_b2.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Drainback")).InnerText = GetBoolAsString(product.HatDrainback);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("IamDiffus")).InnerText = product.IAM_Diffus.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Iam50Grad")).InnerText = product.IAM_50.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Stillstandstemperatur")).InnerText = product.Stillstandstemperatur.ToString("G12", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Lowercase output is required by ImportCompany's exact comparison with true. Product flags
    /// also go through ReadBool on import.
    /// </summary>
    private string GetBoolAsString(bool b)
    {
      return b ? "true" : "false";
    }

    /// <summary>
    /// Like the mat exporter, but the 50 degree value goes to Iam50grad with a lowercase g to match
    /// ImportFlachkollektor.
    /// </summary>
    private void ExportFlachkollektor(XmlNode xmlProducts, Guid id)
    {
      var xmlProduct = xmlProducts.AppendChild(xmlProducts.OwnerDocument.CreateElement("Flachkollektor"));

      var product = _repository.GetProduct<FbKollektor>(id);

      ExportProductData(product, xmlProduct);

      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SolarKeymark")).InnerText = GetBoolAsString(product.HatSolarKeymark);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("TestReport")).InnerText = GetBoolAsString(product.HatTestreport);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SRCC")).InnerText = GetBoolAsString(product.IstBezugAufKollektoreintritt);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bruttoflaeche")).InnerText = product.Bruttoflaeche.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bezugsflaeche")).InnerText = product.Bezugsflaeche.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Bezugsflaechenart")).AppendChild(xmlProduct.OwnerDocument.CreateElement("ID")).InnerText = product.BezugsflaechenartID.ToString();
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Laenge")).InnerText = product.Laenge.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Breite")).InnerText = product.Breite.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Hoehe")).InnerText = product.Hoehe.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Gewicht")).InnerText = product.Gewicht.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Kollektorvolumen")).InnerText = product.Kollektorvolumen.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("SpezWaermekapazitaet")).InnerText = product.SpezWaermekapazitaet.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("ZweiKollektorkennlinien")).InnerText = GetBoolAsString(product.HatZweiKennlinien);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Umschalttemp")).InnerText = product.Umschalttemperatur.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Eta")).InnerText = product.Wirkungsgrad.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Verlustkoeff")).InnerText = product.Koeff_a1.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("QuadVerlustkoeff")).InnerText = product.Koeff_a2.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Eta_b")).InnerText = product.Wirkungsgrad_b.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Verlustkoeff_b")).InnerText = product.Koeff_b1.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("QuadVerlustkoeff_b")).InnerText = product.Koeff_b2.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Drainback")).InnerText = GetBoolAsString(product.HatDrainback);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("IamDiffus")).InnerText = product.IAM_Diffus.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Iam50grad")).InnerText = product.IAM_50.ToString("G12", CultureInfo.InvariantCulture);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Stillstandstemperatur")).InnerText = product.Stillstandstemperatur.ToString("G12", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the shared product fields and an embedded Company element with exactly the ID, Name,
    /// UpdatedAt and Userdefined children that ImportCompany reads. Userdefined and Visible are
    /// written as true whatever the product's own values; on import UserDefined is set to true
    /// anyway.
    /// </summary>
    private void ExportProductData(FbProduct product, XmlNode xmlProduct)
    {
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("ID")).InnerText = product.ID.ToString();
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Name")).InnerText = product.Name;
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Userdefined")).InnerText = GetBoolAsString(true);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("PictureFilename")).InnerText = product.PictureFilename == string.Empty ? null : product.PictureFilename;
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("UpdatedAt")).InnerText = DecodeTSqlFromDateTime(product.UpdatedAt);
      xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Visible")).InnerText = GetBoolAsString(true);

      // The company is looked up by the product's CompanyID for each product, so a company shared
      // by several products appears once per product in the file. On import, only the first
      // occurrence of an unknown company is stored.
      var company = _repository.GetCompany(product.CompanyID);
      var xmlCompany = xmlProduct.AppendChild(xmlProduct.OwnerDocument.CreateElement("Company"));
      xmlCompany.AppendChild(xmlProduct.OwnerDocument.CreateElement("ID")).InnerText = company.ID.ToString();
      xmlCompany.AppendChild(xmlProduct.OwnerDocument.CreateElement("Name")).InnerText = company.Name;
      xmlCompany.AppendChild(xmlProduct.OwnerDocument.CreateElement("UpdatedAt")).InnerText = DecodeTSqlFromDateTime(company.UpdatedAt);
      xmlCompany.AppendChild(xmlProduct.OwnerDocument.CreateElement("Userdefined")).InnerText = GetBoolAsString(company.UserDefined);
    }
    #endregion
  }
}
