/*
 * Upgrades a schema at version 1 to version 2 and leaves any other version alone. It first makes
 * VES_INFO.VERSION a primary key, adds two numeric columns to KOLLEKTOREN and a VISIBLE flag to
 * PRODUCTS, then runs SQL scripts embedded in the assembly in list order, and finally writes
 * version 2. FbDatabaseConverter calls it as the first step of its chain.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace QuareTix.GeoTSol.Database.Conversion
{
   public static class DatabaseConvert_1_to_2
   {
      public static void Convert(IDatabaseConversion database)
      {
         // Names of embedded script resources; each becomes part of a resource name ending in
         // .txt, and they run in this order after the ALTER statements.
         List<string> list = new List<string>
         {
            "GET_COMPANIES_FOR_PRODUCTGROUP_1", 
            "GET_ABSORBERMATTE_1", 
            "GET_FLACHKOLLEKTOR_1", 
            "GET_ROEHRENKOLLEKTOR_1", 
            "GET_FRESNELKOLLEKTOR_1", 
            "GET_PARABOLKOLLEKTOR_1", 
            "GET_LUFTKOLLEKTOR_1", 
            "GET_KESSEL_1", 
            "GET_ALL_KOLLEKTOREN_1", 
            "GET_ALL_LUFTKOLLEKTOREN_1", 
            "GET_ALL_KESSEL_1", 
            "UPDATE_ABSORBERMATTE_1", 
            "UPDATE_FLACHKOLLEKTOR_1", 
            "UPDATE_ROEHRENKOLLEKTOR_1", 
            "UPDATE_FRESNELKOLLEKTOR_1", 
            "UPDATE_PARABOLKOLLEKTOR_1", 
            "UPDATE_LUFTKOLLEKTOR_1", 
            "UPDATE_KESSEL_1"
         };

         // Only a database still at version 1 is changed, so a repeated call after the upgrade
         // does nothing.
         if(database.GetVersion().Version != 1)
         {
            return;
         }
         // Setting RDB$NULL_FLAG in the Firebird system table marks VERSION as NOT NULL, which the
         // primary key added next requires, so these two statements must stay in this order.
         database.ExecuteSql("update RDB$RELATION_FIELDS set RDB$NULL_FLAG = 1 where (RDB$FIELD_NAME = 'VERSION') and (RDB$RELATION_NAME = 'VES_INFO')");
         database.ExecuteSql("ALTER TABLE VES_INFO ADD CONSTRAINT PK_VES_INFO PRIMARY KEY (\"VERSION\")");
         // NOT NULL together with a default lets the column be added to a table that already holds
         // rows.
         database.ExecuteSql("ALTER TABLE KOLLEKTOREN ADD WIRKUNGSGRAD_B DOUBLE PRECISION DEFAULT 0 NOT NULL");
         database.ExecuteSql("ALTER TABLE KOLLEKTOREN ADD UMSCHALTTEMPERATUR DOUBLE PRECISION DEFAULT 0 NOT NULL");
         database.ExecuteSql("ALTER TABLE PRODUCTS ADD VISIBLE SMALLINT DEFAULT 1 NOT NULL");
         Assembly executingAssembly = Assembly.GetExecutingAssembly();
         foreach(string item in list)
         {
            // If the resource is missing, GetManifestResourceStream returns null and the
            // StreamReader constructor throws, which ends the step before SetVersion while earlier
            // statements have already run.
            string manifestResourceName = "QuareTix.GeoTSol.Database.Src.Conversion.version_1_to_2." + item + ".txt";
            using(Stream stream = executingAssembly.GetManifestResourceStream(manifestResourceName))
            {
               using(StreamReader streamReader = new StreamReader(stream))
               {
                  string sql = streamReader.ReadToEnd();
                  database.ExecuteSql(sql);
               }
            }
         }
         // The new version is written last, so it is recorded only after every statement above has
         // run without throwing.
         FbDatabaseVersion version = new FbDatabaseVersion(2, "added: Zweigeteilte Kollektorkennlinie", "SolCalc Thermie 1.0 R3, T*SOL 2017 R5");
         database.SetVersion(version);
      }
   }
}
