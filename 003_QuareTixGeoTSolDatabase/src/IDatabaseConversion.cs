/*
 * Adds raw SQL execution and version writing to IDatabase; each conversion step calls SetVersion
 * after its statements have run.
 */
using System;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Database
{
   public interface IDatabaseConversion : IDatabase
   {
      void ExecuteSql(string sql);

      void SetVersion(FbDatabaseVersion version);

      IEnumerable<Guid> GetUserDefinedProducts();

      IEnumerable<Guid> GetProductIdsForProductClass(FbProductClass productClass);
   }
}
