/*
 * Data source kinds with explicit values 0 to 4; Undefiniert is 0 and the default.
 */
namespace QuareTix.GeoTSol.Database
{
   public enum FbDatasource
   {
      Undefiniert = 0,
      Standard = 1,
      Benutzer = 2,
      Keymark = 3,
      Datenblatt = 4
   }
}
