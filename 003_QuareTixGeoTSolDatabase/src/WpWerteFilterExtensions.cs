using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Database
{
   public static class WpWerteFilterExtensions
   {
      /// <summary>
      /// Quellen- und Senkentemperatur des Prüfpunkts in °C; W35 nimmt die Nenn-Quellentemperatur
      /// der Wärmepumpe.
      /// </summary>
      public static (int quelle, int senke) Temperaturen(this WpWerteFilter filter, int nennQuelle)
      {
         switch (filter)
         {
            case WpWerteFilter.A7_W35: return (7, 35);
            case WpWerteFilter.B0_W35: return (0, 35);
            case WpWerteFilter.B0_W55: return (0, 55);
            case WpWerteFilter.B10_W35: return (10, 35);
            case WpWerteFilter.W7_W35: return (7, 35);
            default: return (nennQuelle, 35);
         }
      }
   }
}
