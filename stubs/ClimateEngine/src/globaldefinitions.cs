// Stand-in for the globals of the climate calculation engine (ClimateModel.globaldefinitions, also
// reached as mnd_70.globaldefinitions): the fields its callers read and write. Monthly arrays hold
// months 0..11 and the year at 12 (radiation as mean irradiance in W/m², temperature in °C), hourly
// arrays [day of year, hour 0..23].
namespace ClimateModel
{
    public class globaldefinitions
    {
        public static int yearx;

        public static float altitude;
        public static float[] aot_daily = new float[366];
        public static float[] aotdbi = new float[14];
        public static float[,] bew = new float[366, 24];
        public static float[] bgi = new float[14];
        public static float[] bkmonth = new float[14];
        public static float[,] Bm = new float[366, 24];
        public static float[] bm_dirx = new float[14];
        public static float[] bm_diry = new float[14];
        public static float[] bm_dirz = new float[14];
        public static float[,] BMh = new float[366, 24];
        public static float[] BmhMonth = new float[14];
        public static float[] BmMonth = new float[14];
        public static string datadir = "";
        public static float[,] dd = new float[366, 24];
        public static float[] ddi = new float[14];
        public static float[,] dh = new float[366, 24];
        public static float[] dhhmonth = new float[14];
        public static float[,] dhlum = new float[366, 24];
        public static float[] dhlumm = new float[14];
        public static float[] DhMonth = new float[14];
        public static short diffuse_model;
        public static int[] DJ12 = new int[14];
        public static float[,] Dkh = new float[366, 24];
        public static float[] DkMonth = new float[14];
        public static short dofy;
        public static short dpm;
        public static float[,] dsls = new float[366, 24];
        public static float[,] duva = new float[366, 24];
        public static float[] duvam = new float[14];
        public static float[,] duvb = new float[366, 24];
        public static float[] duvbm = new float[14];
        public static float[,] ff = new float[366, 24];
        public static float[,] FFE = new float[366, 24];
        public static float[] ffei = new float[14];
        public static float[] ffi = new float[14];
        public static float[,] FFN = new float[366, 24];
        public static float[] ffni = new float[14];
        public static float Fix_Albedo = -999f;
        public static short Formattyp;
        public static float[,] g0h = new float[366, 24];
        public static float[] gcsi = new float[14];
        public static float[,] gcuva = new float[366, 24];
        public static float[] gcuvam = new float[14];
        public static float[,] gcuvb = new float[366, 24];
        public static float[] gcuvbm = new float[14];
        public static float[,] gcuve = new float[366, 24];
        public static float[] gcuvem = new float[14];
        public static short gen_variante;
        public static float[,] Gh = new float[366, 24];
        public static short gh_extr;
        public static float[] ghex = new float[14];
        public static float[] ghhmonth = new float[14];
        public static float[] ghi = new float[14];
        public static float[,] ghlum = new float[366, 24];
        public static float[] ghlumm = new float[14];
        public static bool GhMaxF;
        public static float[] ghparm = new float[14];
        public static float[,] Gkh = new float[366, 24];
        public static float[] gkmonth = new float[14];
        public static float[,] Guva = new float[366, 24];
        public static float[] Guvam = new float[14];
        public static float[,] guvb = new float[366, 24];
        public static float[] guvbm = new float[14];
        public static float[,] guve = new float[366, 24];
        public static float[] guvem = new float[14];
        public static float[] Guvemm = new float[14];
        public static float[,] guvi = new float[366, 24];
        public static float[,] guvib = new float[366, 24];
        public static float[] guvibm = new float[14];
        public static float[] Guvim = new float[14];
        public static short hi;
        public static float hs;
        public static bool imp_gh;
        public static bool imp_ta;
        public static float[,] ird = new float[366, 24];
        public static float[] irdmon = new float[14];
        public static float[,] iru = new float[366, 24];
        public static float[] irumon = new float[14];
        public static short IZRM;
        public static float IZZone;
        public static short Language;
        public static float latitude;
        public static float latrad;
        public static float longitude;
        public static float lonrad;
        public static string MeasurementPeriodGlobalRadiation = "";
        public static string MeasurementPeriodTemperature = "";
        public static float[,] MonGkHel = new float[5, 14];
        public static string[] monname = new string[14];
        public static float[,] mx = new float[366, 24];
        public static string outputdir = "";
        public static short Period_Adaption;
        public static short Period_AdaptionR;
        public static float[,,] phpp_array = new float[12, 14, 4];
        public static short phpp_runs;
        public static float[] ppi = new float[14];
        public static float[,] ppt = new float[366, 24];
        public static float[,] precw = new float[366, 24];
        public static float[,] prs = new float[366, 24];
        public static short RandomSeed;
        public static float[,] rh = new float[366, 24];
        public static float[] rhi = new float[14];
        public static float[] rho = new float[14];
        public static float[] rri = new float[14];
        public static short scenX;
        public static float[,] sd = new float[366, 24];
        public static float[,] sdhor = new float[366, 24];
        public static float[] sdi = new float[14];
        public static float[] sdic = new float[14];
        public static float[] sdich = new float[14];
        public static bool SHF;
        public static bool SHHF;
        public static bool SHHIF;
        public static string SIndex = "";
        public static float sinhs;
        public static string SKuerzel = "";
        public static string SName = "";
        public static float[] snowmon = new float[14];
        public static float[,] snta = new float[366, 24];
        public static short STyp;
        public static short[] sy = new short[14];
        public static float[,] ta = new float[366, 24];
        public static short Ta_extr;
        public static short Ta_year;
        public static float[,] tatf = new float[366, 24];
        public static float[,] td = new float[366, 24];
        public static float[] tdi = new float[14];
        public static short tempvariante;
        public static short Tilt_model;
        public static float[] tli = new float[14];
        public static short[,] tnr = new short[14, 2];
        public static float[] tpsi = new float[14];
        public static string Trennz = "";
        public static float[] tsi = new float[14];
        public static float[] tti = new float[14];
        public static string userdir = "";
        public static string tempdir = "";

        /// <summary>
        /// The calendar year of the month (1..12, up to 13 for the month after) of the calculated
        /// period: a period that starts in a later month reaches into the next year.
        /// </summary>
        public static int GetCurrentYear(int month)
        {
            var start = firstmonth > 0 ? firstmonth : 1;
            return month < start ? yearx + 1 : yearx;
        }

        // output units and columns set by the output chain (Chain_algorithms.load_result_sub)
        public static short StraMonIndex;
        public static short StrahlIndex;
        public static short TempIndex;
        public static short WindIndex;
        public static short DruckIndex;
        public static short TrennIndex;
        public static short man_tab_index;
        public static short chkKopfzeilen;
        public static short useranz;
        public static string StraMonEinh = "";
        public static string StrahlEinh = "";
        public static string TempEinh = "";
        public static string WindEinh = "";
        public static string DruckEinh = "";
        public static string userformatfile = "";
        public static string hoursavename = "";
        /// <summary>Set while an hourly file is written.</summary>
        public static bool hourly_output;
        public static string monsavename = "";
        /// <summary>Parameter numbers of the columns of the user-defined format (0 = none).</summary>
        public static int[] ParamX = new int[45];

        // inputs and working tables of the stand-in's calculation (Generator)
        public static float FlNeigDeg;
        public static float FlAziDeg;
        /// <summary>Measured monthly means (W/m², °C) for months 0..11; -999 where none.</summary>
        public static float[] gh_import = Missing(12);
        public static float[] ta_import = Missing(12);
        /// <summary>Measured monthly dew point (°C), wind speed (m/s) and diffuse radiation (W/m²); -999 where none.</summary>
        public static float[] td_import = Missing(12);
        public static float[] ff_import = Missing(12);
        public static float[] dh_import = Missing(12);
        /// <summary>Measured hourly global radiation (W/m²) and temperature (°C) [day, hour] of the hourly import; -999 where none.</summary>
        public static bool imp_hourly;
        public static float[,] gh_hourly_import = new float[366, 24];
        public static float[,] ta_hourly_import = new float[366, 24];
        /// <summary>Situation of the site (number of LocationSituations: 0 open, 3 sea, 4 city, ...).</summary>
        public static short lage;
        /// <summary>Elevation (°) of the horizon at each whole degree of azimuth -180..179 (index azimuth + 180; 0 = south, east positive).</summary>
        public static float[] horizon = new float[360];
        /// <summary>Values with the horizon: the beam is blocked while the sun is below it (BMh is the beam normal with horizon).</summary>
        public static float[,] ghhor = new float[366, 24];
        public static float[,] gkhor = new float[366, 24];
        public static float[] gkhmonth = new float[14];
        public static short ndays = 365;
        public static float[,] sunelev = new float[366, 24];
        public static float[,] sunazi = new float[366, 24];
        public static float[] g0month = new float[14];
        public static float[] ghd = new float[366];
        public static float[] tad = new float[366];
        /// <summary>Sunrise [0, day] and sunset [1, day] in hours of the day (local standard time); 0 without either.</summary>
        public static float[,] sau = new float[2, 366];

        public static float[] Missing(int length)
        {
            var values = new float[length];
            for (var i = 0; i < length; i++)
                values[i] = -999f;
            return values;
        }

        /// <summary>First month (1..12) of the calculated twelve months.</summary>
        public static short firstmonth = 1;
    }
}
