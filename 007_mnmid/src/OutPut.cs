/*
 * Holds the shared static state of a partial output module: one database helper built from the
 * configured data directory, plus float totals, string line buffers and short counters that other
 * parts of the partial class can fill and read. Because every field is static, values persist
 * between calls until overwritten.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DORLATRA.Shared.DataLayer;

namespace mn_mid
{
    [StandardModule]
    internal sealed partial class OutPut
    {
        /// <summary>
        /// Built once, when the class is first used; if creating the connection throws, the type
        /// initializer fails and later uses of the class fail too.
        /// </summary>
        private static readonly DbHelper dbHelper = new DbHelper(new ConnectionFactory(mnd_70.globaldefinitions.datadir).GetConnection(), true);

        /// <summary>
        /// Twelve slots, indexed 0 through 11.
        /// </summary>
        private static float[] MonIRh = new float[12];
        private static float[] irvmon = new float[12];
        private static float[] JahrGkHel = new float[5];

        private static float JahrDkHel;
        private static float JahrBeam;
        private static float JahrIRh;
        private static float JahrIRv;
        private static float Jahreh;

        private static string ms;
        private static string hor;
        private static string hor1;
        private static string hor2;
        private static string hor3;

        private static short HY;

        private static string[] HeadLine = new string[3];
        private static string[] UnitLine = new string[3];
        private static string[] LegLine = new string[13];
        /// <summary>
        /// Thirteen entries, one more than the twelve-slot arrays.
        /// </summary>
        private static string[] MonZeile = new string[13];

        private static bool SaveTemp;

        private static float tax05;
        private static float tam05s;
        private static float tam05c;
        private static float tamin_phpp_sunny;
        private static float tamin_phpp_cloudy;
        private static float tamax_phpp;

        private static float hours_phppstarts;
        private static float hours_phppstartc;
        private static float hours_phppstarthot;

        /// <summary>
        /// Three parallel arrays of fifteen counters each.
        /// </summary>
        private static short[] days_phpps = new short[15];
        private static short[] days_phppc = new short[15];
        private static short[] days_phpphot = new short[15];

        private const double DW = 0.261799593; // 15° in radians

        public static float taminsiaS;
        public static float taminsiaT;

        private static short dofyMin;
        private static short dofyTMin;
        private static short dofyMax;

        /// <summary>
        /// Low and high arrays come in pairs of equal size, seven and twenty entries.
        /// </summary>
        private static float[] rowX_low = new float[7];
        private static float[] rowX_hi = new float[7];
        private static float[] rowX_lowA = new float[20];
        private static float[] rowX_hiA = new float[20];
    }
}
