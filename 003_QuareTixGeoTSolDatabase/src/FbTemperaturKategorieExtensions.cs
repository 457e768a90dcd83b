/*
 * Gives each temperature category value its localized display text from the resource strings,
 * through the Text() extension method.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Database
{
    public static class FbTemperaturKategorieExtensions
    {
        public static string Text( this FbTemperaturKategorie temperature )
        {
            switch ( temperature )
            {
                case FbTemperaturKategorie.Undefined:
                    return Resources.RS_TemperaturkategorieUndefiniert;
                // The numeric suffix lives only in the member name; the returned text comes
                // entirely from the resource.
                case FbTemperaturKategorie.Low_35:
                    return Resources.RS_TemperaturkategorieNiedrige;
                case FbTemperaturKategorie.Medium_55:
                    return Resources.RS_TemperaturkategorieMittlere;
                // Any other value, including one cast from an integer, throws ArgumentException,
                // so a new enum member must get a case here.
                default:
                    throw new ArgumentException( $"Der Wert {temperature} des Aufzählungstypen ist nicht lokalisiert!" );
            }
        }
    }
}
