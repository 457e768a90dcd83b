/*
 * Upgrades a version 6 schema to version 7 through five private steps in a fixed order: add
 * datasource columns to PRODUCTS, add and fill Teillast columns on WAERMEPUMPEN_PRUEFPUNKTE,
 * replace stored procedures from embedded scripts, drop the FRESNELKOLLEKTOR and PARABOLKOLLEKTOR
 * procedures and tables, and drop old columns. Every step sends its statements through
 * IDatabaseConversion.ExecuteSql, and none catches exceptions, so any failure ends the upgrade
 * before version 7 is written. The procedure script names come from the static _sqlCommands list.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

// ReSharper disable InconsistentNaming

namespace QuareTix.GeoTSol.Database.Conversion
{
   public static class DatabaseConvert_6_to_7
   {
      public static void Convert(IDatabaseConversion database)
      {
         // Returns without changes unless the stored version is exactly 6.
         if(database.GetVersion().Version != 6)
         {
            return;
         }
         AddDatenquelle(database);
         AddTeillastdaten(database);
         ModifyStoredProcedures(database);
         RemoveKonzKollektoren(database);
         // RemoveColumns must stay after AddTeillastdaten, which reads HEIZLEISTUNG and
         // ANTRIEBSLEISTUNG before they are dropped.
         RemoveColumns(database);
         FbDatabaseVersion newVersion = new FbDatabaseVersion(7, "edit: Wärmepumpen, zusätzliche Daten für Teillast", "GeoT*SOL 2026 R1");
         database.SetVersion(newVersion);
      }

      /// <summary>
      /// Drops MODULATION_MIN, MODULATION_MAX and IST_KEYMARK_ZERTIFIZIERT, all added by the 5 to 6
      /// step, along with HEIZLEISTUNG and ANTRIEBSLEISTUNG, whose values AddTeillastdaten has
      /// already copied.
      /// </summary>
      private static void RemoveColumns(IDatabaseConversion database)
      {
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN DROP MODULATION_MIN");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN DROP MODULATION_MAX");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE DROP HEIZLEISTUNG");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE DROP ANTRIEBSLEISTUNG");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN DROP IST_KEYMARK_ZERTIFIZIERT");
      }

      /// <summary>
      /// The four procedures are dropped before the two tables, and _sqlCommands lists no FRESNEL
      /// or PARABOL scripts to recreate them.
      /// </summary>
      private static void RemoveKonzKollektoren(IDatabaseConversion database)
      {
         database.ExecuteSql("DROP PROCEDURE GET_PARABOLKOLLEKTOR");
         database.ExecuteSql("DROP PROCEDURE GET_FRESNELKOLLEKTOR");
         database.ExecuteSql("DROP PROCEDURE UPDATE_PARABOLKOLLEKTOR");
         database.ExecuteSql("DROP PROCEDURE UPDATE_FRESNELKOLLEKTOR");
         database.ExecuteSql("DROP TABLE KOLLEKTOREN_FRESNELKOLLEKTOREN");
         database.ExecuteSql("DROP TABLE KOLLEKTOREN_PARABOLKOLLEKTOREN");
      }

      /// <summary>
      /// Resolves each name in _sqlCommands as an embedded resource under version_6_to_7 and
      /// executes the scripts in list order; a missing resource makes the StreamReader constructor
      /// throw.
      /// </summary>
      private static void ModifyStoredProcedures(IDatabaseConversion database)
      {
         Assembly assembly = Assembly.GetExecutingAssembly();

         foreach(string sqlCommand in _sqlCommands)
         {
            string resource = "QuareTix.GeoTSol.Database.Src.Conversion.version_6_to_7." + sqlCommand + ".txt";
            using(Stream sqlStream = assembly.GetManifestResourceStream(resource))
            {
               using(StreamReader sr = new StreamReader(sqlStream))
               {
                  string sql = sr.ReadToEnd();
                  database.ExecuteSql(sql);
               }
            }
         }
      }

      /// <summary>
      /// Adds nine nullable columns as MIN, MAX and NENN triples, then fills every existing row
      /// from HEIZLEISTUNG and ANTRIEBSLEISTUNG. A row with ANTRIEBSLEISTUNG 3.0 and HEIZLEISTUNG
      /// 10.0 gets P_ANTRIEB_MIN 0.969999, P_HEIZEN_MIN 3.0 and AUSLASTUNG_MIN 0.3, while both the
      /// NENN and the MAX columns get 3.0, 10.0 and 1.0.
      /// </summary>
      private static void AddTeillastdaten(IDatabaseConversion database)
      {
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD P_ANTRIEB_MIN DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD P_HEIZEN_MIN DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD AUSLASTUNG_MIN DOUBLE PRECISION DEFAULT 0");

         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD P_ANTRIEB_MAX DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD P_HEIZEN_MAX DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD AUSLASTUNG_MAX DOUBLE PRECISION DEFAULT 0");

         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD P_ANTRIEB_NENN DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD P_HEIZEN_NENN DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD AUSLASTUNG_NENN DOUBLE PRECISION DEFAULT 0");
         
         // These UPDATEs have no WHERE clause and change every row; a NULL source value gives NULL
         // in the P_ columns, while the AUSLASTUNG columns receive constants.
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET P_ANTRIEB_MIN = 0.323333 * ANTRIEBSLEISTUNG" );
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET P_HEIZEN_MIN = 0.3 * HEIZLEISTUNG");
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET AUSLASTUNG_MIN = 0.3");
         
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET P_ANTRIEB_NENN =  ANTRIEBSLEISTUNG");
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET P_HEIZEN_NENN = HEIZLEISTUNG");
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET AUSLASTUNG_NENN = 1.0");

         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET P_ANTRIEB_MAX =  ANTRIEBSLEISTUNG");
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET P_HEIZEN_MAX = HEIZLEISTUNG");
         database.ExecuteSql("UPDATE WAERMEPUMPEN_PRUEFPUNKTE SET AUSLASTUNG_MAX = 1.0");
      }

      /// <summary>
      /// Adds DATASOURCE_ID and DATASOURCE_DATE to PRODUCTS, then sets them on all existing rows to
      /// 0 and to DateTime.MinValue formatted by FbHelper.DateTimeToSql, the same values the column
      /// defaults use. The CONVERT_DATASOURCE_6 script runs last, once both columns exist.
      /// </summary>
      private static void AddDatenquelle(IDatabaseConversion database)
      {
         // 0 is the number of FbDatasource.Undefiniert.
         database.ExecuteSql("ALTER TABLE PRODUCTS ADD DATASOURCE_ID INTEGER DEFAULT 0");
         database.ExecuteSql("ALTER TABLE PRODUCTS ADD DATASOURCE_DATE TIMESTAMP DEFAULT '" + FbHelper.DateTimeToSql(System.DateTime.MinValue) + "'");
         database.ExecuteSql("UPDATE PRODUCTS SET DATASOURCE_ID = 0");
         database.ExecuteSql("UPDATE PRODUCTS SET DATASOURCE_DATE = '" + FbHelper.DateTimeToSql(System.DateTime.MinValue) + "'");
         Assembly assembly = Assembly.GetExecutingAssembly();
         string resource = "QuareTix.GeoTSol.Database.Src.Conversion.version_6_to_7."+ "CONVERT_DATASOURCE_6" + ".txt";
         using(Stream sqlStream = assembly.GetManifestResourceStream(resource))
         {
            using(StreamReader sr = new StreamReader(sqlStream))
            {
               string sql = sr.ReadToEnd();
               database.ExecuteSql(sql);
            }
         }
      }

      /// <summary>
      /// Script names that ModifyStoredProcedures runs in this order, each resolved as a .txt
      /// resource under version_6_to_7.
      /// </summary>
      private static readonly List<string> _sqlCommands = new List<string>
      {
         "DELETE_ALL_CONTENT_6",
         "GET_ABSORBERMATTE_6",
         "GET_ALL_KESSEL_6",
         "GET_ALL_KOLLEKTOREN_6",
         "GET_ALL_LUFTKOLLEKTOREN_6",
         "GET_ALL_SPEICHER_6",
         "GET_FLACHKOLLEKTOR_6",
         "GET_KESSEL_6",
         "GET_LUFTKOLLEKTOR_6",
         "GET_ROEHRENKOLLEKTOR_6",
         "GET_SPEICHER_6",
         "GET_ALL_WAERMEPUMPEN_6",
         "GET_LUFTWASSER_WAERMEPUMPE_6",
         "GET_SOLEWASSER_WAERMEPUMPE_6",
         "GET_WASSERWASSER_WAERMEPUMPE_6",
         "UPDATE_ABSORBERMATTE_6",
         "UPDATE_FLACHKOLLEKTOR_6",
         "UPDATE_KESSEL_6",
         "UPDATE_LUFTKOLLEKTOR_6",
         "UPDATE_ROEHRENKOLLEKTOR_6",
         "UPDATE_SPEICHER_6",
         "UPDATE_WP_PRUEFPUNKT_6",
         "UPDATE_LUFTWASSER_WAERMEPUMPE_6",
         "UPDATE_SOLEWASSER_WAERMEPUMPE_6",
         "UPDATE_WASSERWASSER_WAERMEPUMPE_6"
      };
   }
}
