/*
 * Turns a power supply enum value into its localized label from the resource strings, through the
 * Text() extension method.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Database
{
	public static class FbStromversorgungExtensions
	{
		public static string Text( this FbStromversorgung value )
		{
			switch ( value )
			{
				// Undefined uses the shared not-defined resource text, not one specific to power
				// supply.
				case FbStromversorgung.Undefined:
				return Resources.RS_NichtDefiniert;
				case FbStromversorgung.Wechselstrom_1x230V:
				return Resources.RS_StromversorgungWechselstrom1x230;
				case FbStromversorgung.Drehstrom_3x230V:
				return Resources.RS_StromversorgungDrehstrom3x230;
				case FbStromversorgung.Drehstrom_3x400V:
				return Resources.RS_StromversorgungDrehstrom3x400;
				// Values without a case, such as an integer cast to the enum, throw
				// ArgumentException instead of returning text.
				default:
                throw new ArgumentException( $"Der Wert {value} des Aufzählungstypen ist nicht lokalisiert!" );
			}
		}
	}
}
