/*
 * Upgrades a version 2 schema to version 3 by running embedded SQL scripts in list order, with no
 * inline statements, and then writes version 3. Scripts that fail while being read or executed are
 * skipped rather than stopping the step.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace QuareTix.GeoTSol.Database.Conversion
{
   public static class DatabaseConvert_2_to_3
   {
      public static void Convert(IDatabaseConversion database)
      {
         // The CREATE_TABLE_ names come first, so all table scripts run before any GET_ or UPDATE_
         // script in the list.
         List<string> list = new List<string>
         {
            "CREATE_TABLE_WAERMEPUMPEN_2", 
            "CREATE_TABLE_WAERMEPUMPEN_BODENARTEN_2", 
            "CREATE_TABLE_WAERMEPUMPEN_EINSATZGRENZEN_2", 
            "CREATE_TABLE_WAERMEPUMPEN_LUFTWASSER_2", 
            "CREATE_TABLE_WAERMEPUMPEN_PRUEFPUNKTE_2", 
            "CREATE_TABLE_WAERMEPUMPEN_SOLEWASSER_2", 
            "CREATE_TABLE_WAERMEPUMPEN_WASSERWASSER_2", 
            "GET_ALL_WAERMEPUMPEN_2", 
            "GET_COMPANIES_FOR_PRODUCTCLASS_2", 
            "GET_COMPANIES_FOR_PRODUCTGROUP_2", 
            "GET_LUFTWASSER_WAERMEPUMPE_2", 
            "GET_SOLEWASSER_WAERMEPUMPE_2", 
            "GET_WASSERWASSER_WAERMEPUMPE_2", 
            "UPDATE_LUFTWASSER_WAERMEPUMPE_2", 
            "UPDATE_SOLEWASSER_WAERMEPUMPE_2", 
            "UPDATE_WASSERWASSER_WAERMEPUMPE_2", 
            "UPDATE_WP_EINSATZGRENZE_2", 
            "UPDATE_WP_PRUEFPUNKT_2"
         };

         if(database.GetVersion().Version != 2)
         {
            return;
         }
         Assembly executingAssembly = Assembly.GetExecutingAssembly();
         foreach(string item in list)
         {
            using(Stream stream = executingAssembly.GetManifestResourceStream("QuareTix.GeoTSol.Database.Src.Conversion.version_2_to_3." + item + ".txt"))
            {
               using(StreamReader streamReader = new StreamReader(stream))
               {
                  // An exception from reading or executing a script is swallowed and the loop
                  // moves on to the next name, so version 3 is written even if some scripts
                  // failed; a missing resource still throws, because the StreamReader is built
                  // outside this try.
                  try
                  {
                     string sql = streamReader.ReadToEnd();
                     database.ExecuteSql(sql);
                  }
                  catch
                  {
                     continue;
                  }
               }
            }
         }
         FbDatabaseVersion version = new FbDatabaseVersion(3, "added: Wärmepumpen", "T*SOL 2018 R2");
         database.SetVersion(version);
      }
   }
}
