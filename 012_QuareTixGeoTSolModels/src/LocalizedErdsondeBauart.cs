/*
 * Turns a probe construction type into its localized display text as an extension method on
 * Bauart. Any value without a case here throws an ArgumentException that has the value formatted
 * into its message.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Models
{
    public static class LocalizedErdsondeBauart
    {
        public static string Localized(this Bauart sondeBauart)
        {
            switch (sondeBauart)
            {
                case Bauart.EinfachU:
                    return Resources.RS_ErdsondeEinfache_U_Sonde;
                case Bauart.DoppelU:
                    return Resources.RS_ErdsondeDoppel_U_Sonde;
                default:
                    throw new ArgumentException(string.Format(Resources.RS_InternerFehlerWertDesEnumsNichLokalisiert, sondeBauart));
            }
        }
    }
}
