/*
 * Runs the conversion steps in sequence, from the stored version up to CurrentModelVersion.
 */
using System;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Database.Conversion
{
   public static class FbDatabaseConverter
   {
      /// <summary>
      /// Entry i upgrades version i+1 to i+2, so the list order must follow the versions, and each
      /// added step raises CurrentModelVersion by one.
      /// </summary>
      private static readonly IList<Action<IDatabaseConversion>> _converterMethods = new List<Action<IDatabaseConversion>>
      {
         DatabaseConvert_1_to_2.Convert,
         DatabaseConvert_2_to_3.Convert,
         DatabaseConvert_3_to_4.Convert,
         DatabaseConvert_4_to_5.Convert,
         DatabaseConvert_5_to_6.Convert,
         DatabaseConvert_6_to_7.Convert
      };

      public static int CurrentModelVersion => _converterMethods.Count + 1;

      public static void Convert(IDatabaseConversion database)
      {
         // At version 4 the loop calls indices 3, 4 and 5, which are the 4 to 5, 5 to 6 and 6 to 7
         // steps; at version 7 or higher it calls nothing, and below 1 the index is negative and
         // the list throws.
         for(int i = database.GetVersion().Version; i < CurrentModelVersion; i++)
         {
            _converterMethods[i - 1](database);
         }
      }
   }
}
