namespace QuareTix.GeoTSol.Database
{
   /// <summary>
   /// Prüfpunkte, die Bericht und Auswahl nach Namen abfragen: Quellentemperatur / Senkentemperatur.
   /// W35 ist der Punkt bei Nenn-Quellentemperatur der Wärmepumpe.
   /// </summary>
   public enum WpWerteFilter
   {
      A7_W35,
      B0_W35,
      B0_W55,
      B10_W35,
      W7_W35,
      W35
   }

   public static class WpWerteFilterExtensions
   {
      /// <summary>
      /// Quellen- und Senkentemperatur in °C; W35 nimmt die Nenn-Quellentemperatur.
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
