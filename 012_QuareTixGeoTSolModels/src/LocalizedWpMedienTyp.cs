using System;
using QuareTix.GeoTSol.Deklarationen.Properties;


namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Zugriff auf die Ressourcen für den Typ WpMedienTyp.
    /// </summary>
    public static class LocalizedWpMedienTyp
    {
        /// <summary>
        /// Gibt die Ressource für ein Wp-Medium zurück.
        /// </summary>
        /// <param name="medium">Wp-Medium.</param>
        /// <returns>Zeichenkette für das Medium.</returns>
        public static string Localized(this WpMedienTyp medium)
        {
            // Maps each medium to its resource string; any value outside the three known media
            // throws ArgumentException.
            switch (medium)
            {
                case WpMedienTyp.Luft: return Resources.RS_Medium_Luft_Wasser;
                case WpMedienTyp.Sole: return Resources.RS_Medium_Sole_Wasser;
                case WpMedienTyp.Wasser: return Resources.RS_Medium_Wasser_Wasser;
                default: throw new ArgumentException($"Invalid MedienTyp: {medium}");
            }
        }
    }
}
