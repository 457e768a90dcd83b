/*
 * Declares an internal class with a static flag and an Initialisieren method whose body does
 * nothing.
 */
using Infragistics.Win.UltraWinTree;

namespace QuareTix.GeoTSol.Initialisierung
{
	internal class ModulInitialisierung
	{
		private static bool initialisiert;

		internal static void Initialisieren()
		{
		}
	}
}
