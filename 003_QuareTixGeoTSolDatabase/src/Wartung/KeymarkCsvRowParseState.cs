/*
 * Four internal states, Start through Delimiter, valued 0 to 3 in order.
 */
namespace QuareTix.GeoTSol.Database.Wartung
{
   internal enum KeymarkCsvRowParseState
   {
      Start,
      ReadingValue,
      Stop,
      Delimiter
   }
}
