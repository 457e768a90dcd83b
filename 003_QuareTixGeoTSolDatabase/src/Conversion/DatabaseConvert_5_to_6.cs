/*
 * Upgrades a version 5 schema to version 6 in three phases. Inline ALTER statements add columns to
 * WAERMEPUMPEN and WAERMEPUMPEN_PRUEFPUNKTE and change the NAME type, then embedded scripts run in
 * list order, then old columns are dropped. Version 6 is written only after all three phases
 * finish without an exception, and at any other version the method returns at once.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace QuareTix.GeoTSol.Database.Conversion
{
   public static class DatabaseConvert_5_to_6
   {
      public static void Convert(IDatabaseConversion database)
      {
         // The UPDATE_ scripts for the three variants come before their GET_ counterparts, and
         // CREATE_TABLE_COMPANY_ALTERNATE_NAMES_5 runs before UPDATE_COMPANY_ALTERNATE_NAMES_5.
         List<string> list = new List<string>
         {
            "UPDATE_LUFTWASSER_WAERMEPUMPE_5", 
            "UPDATE_SOLEWASSER_WAERMEPUMPE_5", 
            "UPDATE_WASSERWASSER_WAERMEPUMPE_5", 
            "GET_LUFTWASSER_WAERMEPUMPE_5", 
            "GET_SOLEWASSER_WAERMEPUMPE_5", 
            "GET_WASSERWASSER_WAERMEPUMPE_5", 
            "GET_ALL_WAERMEPUMPEN_5", 
            "UPDATE_WP_PRUEFPUNKT_5", 
            "CREATE_TABLE_COMPANY_ALTERNATE_NAMES_5", 
            "UPDATE_COMPANY_ALTERNATE_NAMES_5"
         };

         if(database.GetVersion().Version != 5)
         {
            return;
         }
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD KAELTEMITTEL VARCHAR(255)");
         // The default 0 is the number of FbStromversorgung.Undefined.
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD STROMVERSORGUNG INTEGER DEFAULT 0");

         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD MODULATION_MIN DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD MODULATION_MAX DOUBLE PRECISION DEFAULT 0");
         
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD IST_KEYMARK_ZERTIFIZIERT SMALLINT DEFAULT 0");

         // Changes the type of the existing NAME column instead of adding a new one.
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ALTER NAME TYPE VARCHAR(255)");

         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD HEIZLEISTUNG_ORIGIN DOUBLE PRECISION DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD ANTRIEBSLEISTUNG_ORIGIN DOUBLE PRECISION DEFAULT 0"
         );

         // The defaults of 0 equal Undefined in FbKlimaKategorie and FbTemperaturKategorie and,
         // for TYP, FbPruefpunktTyp.Undefined.
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD KLIMA_KATEGORIE INTEGER DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD TEMPERATUR_KATEGORIE INTEGER DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE ADD TYP INTEGER DEFAULT 0");

         Assembly executingAssembly = Assembly.GetExecutingAssembly();

         foreach(string item in list)
         {
            string manifestResourceName = "QuareTix.GeoTSol.Database.Src.Conversion.version_5_to_6." + item + ".txt";
            using(Stream stream = executingAssembly.GetManifestResourceStream(manifestResourceName))
            {
               using(StreamReader streamReader = new StreamReader(stream))
               {
                  string text = streamReader.ReadToEnd();
                  database.ExecuteSql(text);
               }
            }
         }

         // The drops come after the scripts, so the three columns added in the 3 to 4 step and
         // NENNLEISTUNGSPUNKT still exist while the scripts run.
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN DROP BAFA_LISTE_DATUM");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN DROP FROM_BAFA_LISTE");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN DROP HAT_INVERTER");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN_PRUEFPUNKTE DROP NENNLEISTUNGSPUNKT");

         FbDatabaseVersion version = new FbDatabaseVersion(6, "edit: Wärmepumpen, Keymark", "GeoT*SOL 2024 R1");
         database.SetVersion(version);
      }
   }
}
