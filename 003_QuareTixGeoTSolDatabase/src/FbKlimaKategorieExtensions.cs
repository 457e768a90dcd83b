/*
 * Maps each climate category value to its localized display text from the project's resource
 * strings, through an extension method called as value.Text().
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Database
{
	public static class FbKlimaKategorieExtensions
	{
		public static string Text( this FbKlimaKategorie climate )
		{
			switch ( climate )
			{
				case FbKlimaKategorie.Undefined:
					return Resources.RS_KlimakategorieUndefiniert;
				case FbKlimaKategorie.Warm:
					return Resources.RS_KlimakategorieWarm;
				case FbKlimaKategorie.Cold:
					return Resources.RS_KlimakategorieKalt;
				case FbKlimaKategorie.Average:
					return Resources.RS_KlimakategorieMittel;
				// Any value without a case, such as an integer cast to the enum, throws
				// ArgumentException, so a new enum member needs its own case here.
				default:
                    throw new ArgumentException( $"Der Wert {climate} des Aufzählungstypen ist nicht lokalisiert!" );
			}
		}
	}
}
