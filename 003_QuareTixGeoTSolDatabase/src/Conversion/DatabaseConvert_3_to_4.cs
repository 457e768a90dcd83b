/*
 * Upgrades a version 3 schema to version 4: adds three columns to WAERMEPUMPEN, then runs six
 * embedded GET_ and UPDATE_ scripts for the LUFTWASSER, SOLEWASSER and WASSERWASSER variants in
 * list order, and finally writes version 4. At any other version it returns without changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace QuareTix.GeoTSol.Database.Conversion
{
   public static class DatabaseConvert_3_to_4
   {
      public static void Convert(IDatabaseConversion database)
      {
         List<string> list = new List<string>
         {
            "GET_LUFTWASSER_WAERMEPUMPE_3", 
            "GET_SOLEWASSER_WAERMEPUMPE_3", 
            "GET_WASSERWASSER_WAERMEPUMPE_3", 
            "UPDATE_LUFTWASSER_WAERMEPUMPE_3", 
            "UPDATE_SOLEWASSER_WAERMEPUMPE_3", 
            "UPDATE_WASSERWASSER_WAERMEPUMPE_3"
         };

         if(database.GetVersion().Version != 3)
         {
            return;
         }
         // The columns are added before the scripts run; the two SMALLINT columns default to 0,
         // BAFA_LISTE_DATUM has no default, and all three are nullable. The 5 to 6 step drops all
         // three again.
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD HAT_INVERTER SMALLINT DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD FROM_BAFA_LISTE SMALLINT DEFAULT 0");
         database.ExecuteSql("ALTER TABLE WAERMEPUMPEN ADD BAFA_LISTE_DATUM TIMESTAMP");
         Assembly executingAssembly = Assembly.GetExecutingAssembly();
         foreach(string item in list)
         {
            string manifestResourceName = "QuareTix.GeoTSol.Database.Src.Conversion.version_3_to_4." + item + ".txt";
            using(Stream stream = executingAssembly.GetManifestResourceStream(manifestResourceName))
            {
               using(StreamReader streamReader = new StreamReader(stream))
               {
                  string sql = streamReader.ReadToEnd();
                  database.ExecuteSql(sql);
               }
            }
         }
         FbDatabaseVersion version = new FbDatabaseVersion(4, "added: Wärmepumpen, BAFA-Liste", "GeoT*SOL 2019 R1");
         database.SetVersion(version);
      }
   }
}
