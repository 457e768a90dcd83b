/*
 * Five statuses valued 0 to 4; Undefined is 0, the default.
 */
namespace QuareTix.GeoTSol.Database.Wartung
{
   public enum KeymarkImportStatus
   {
      Undefined,
      Ignored,
      WithError,
      WithWarning,
      Ok,
   }
}
