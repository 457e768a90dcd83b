/*
 * Seven statuses valued 0 to 6 in order; Identisch is 0, the default.
 */
namespace QuareTix.GeoTSol.Database.Wartung
{
   public enum ProduktvergleichStatus
   {
      Identisch,
      KeymarkGeaendert,
      Neu,
      Ignoriert,
      CsvFehler,
      NurInDatenbank,
      KeymarkUndDatenblatt
   }
}
