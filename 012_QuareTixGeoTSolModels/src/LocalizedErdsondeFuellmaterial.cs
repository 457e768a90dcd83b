/*
 * Extension method giving the localized label for a probe's fill material. Normal and
 * ThermischVerbessert each have a text, and any other value throws an ArgumentException with that
 * value formatted into the message.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Models
{
    public static class LocalizedErdsondeFuellmaterial
    {
        public static string Localized(this Fuellmaterial fuellmaterial)
        {
            switch (fuellmaterial)
            {
                case Fuellmaterial.Normal:
                    return Resources.RS_ErdsondeEinfacheVerpressung;
                case Fuellmaterial.ThermischVerbessert:
                    return Resources.RS_ErdsondeThermischVerbessert;
                default:
                    throw new ArgumentException(string.Format(Resources.RS_InternerFehlerWertDesEnumsNichLokalisiert,fuellmaterial));
            }
        }
    }
}
