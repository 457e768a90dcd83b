/*
 * Upgrades a version 4 schema to version 5 using embedded scripts only: seven CREATE_TABLE_
 * scripts, then GET_ and UPDATE_ scripts, each read from an assembly resource and executed in list
 * order before version 5 is written. Any other version is left unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace QuareTix.GeoTSol.Database.Conversion
{
   public static class DatabaseConvert_4_to_5
   {
      public static void Convert(IDatabaseConversion database)
      {
         // Scripts run strictly in this order, and nothing here catches exceptions, so a failing
         // script stops the step before SetVersion; the version then stays at 4 while the earlier
         // scripts have already been applied.
         List<string> list = new List<string>
         {
            "CREATE_TABLE_SPEICHER_4", 
            "CREATE_TABLE_SPEICHER_ANSCHLUSSTYP_4", 
            "CREATE_TABLE_SPEICHER_FUEHLERTYP_4", 
            "CREATE_TABLE_SPEICHER_WT_TYP_4", 
            "CREATE_TABLE_SPEICHER_ANSCHLUESSE_4", 
            "CREATE_TABLE_SPEICHER_FUEHLER_4", 
            "CREATE_TABLE_SPEICHER_WAERMEUEBERTRAGER_4", 
            "GET_ALL_SPEICHER_4", 
            "GET_SPEICHER_4", 
            "GET_COMPANIES_FOR_PRODUCTGROUP_4", 
            "UPDATE_SPEICHER_4", 
            "UPDATE_SPEICHER_ANSCHLUSS_4", 
            "UPDATE_SPEICHER_FUEHLER_4", 
            "UPDATE_SPEICHER_WT_4"
         };

         if(database.GetVersion().Version != 4)
         {
            return;
         }
         Assembly executingAssembly = Assembly.GetExecutingAssembly();
         foreach(string item in list)
         {
            string manifestResourceName = "QuareTix.GeoTSol.Database.Src.Conversion.version_4_to_5." + item + ".txt";
            using(Stream stream = executingAssembly.GetManifestResourceStream(manifestResourceName))
            {
               using(StreamReader streamReader = new StreamReader(stream))
               {
                  string sql = streamReader.ReadToEnd();
                  database.ExecuteSql(sql);
               }
            }
         }
         FbDatabaseVersion version = new FbDatabaseVersion(5, "added: Speicher", "GeoT*SOL 2021 R1");
         database.SetVersion(version);
      }
   }
}
