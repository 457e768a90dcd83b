using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol
{
    public static class ProfilConverter
    {
        /// <summary>
        /// Aktuelle Version des Dateiinhalts.
        /// </summary>
        public static int CurrentVersion { get { return 1; } }
    }
}
