/*
 * Result codes for a PV run: OK is zero, and each other value names one failure.
 */
using System.Drawing.Imaging;
using BravoMex.Simulation.Core;

namespace QuareTix.GeoTSol.PV
{
    public enum PvReturnState
    {
        OK = 0,
        ERROR_UNKNOWN_METEO_FILE = 1,
        ERROR_SIMULATION = 2,
        ERROR_UNDEFINED = 3,
        ERROR_RESULTSFILE_NOT_FOUND = 4
    }
}
